/*
 * Exposes the receipts operations as remote calls. Each operation has a blocking and an awaitable
 * form: both put the caller's principal and arguments into a named-content dictionary from the
 * shared base class and send it, under the operation's name, to the service named in the
 * constructor. The class declares no fields, so nothing is kept between calls beyond what the base
 * class holds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARMEVIO.Purchasing.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ReceiptsServiceRemote : ApiClientBase, IReceiptsService
    {
        public ReceiptsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // ServiceName is set here, before any request method can run, so every request from
            // this class goes out under "ReceiptsService".
            ServiceName = "ReceiptsService";
        }
        
        
        #region Methods
        
        #region CreateReceiptItems
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void CreateReceiptItems(Principal p, List<ReceiptItemDto> newItems)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "newItems", newItems);
            SendRequest("CreateReceiptItems", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task CreateReceiptItemsAsync(Principal p, List<ReceiptItemDto> newItems)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "newItems", newItems);
            await SendRequestAsync("CreateReceiptItems", _dic);
        }
        #endregion
        
        #region SaveReceiptItems
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void SaveReceiptItems(Principal p, List<ReceiptItemDto> receiptItems, Guid? receiptHeaderId, bool allowEmptyBarcodes)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "receiptItems", receiptItems);
            // receiptHeaderId is nullable and is appended without a check, so a null header id is
            // handed to AppendContent as it is.
            AppendContent(_dic, "receiptHeaderId", receiptHeaderId);
            // The flag is sent as its own entry; this client does not look at the barcodes in
            // receiptItems itself.
            AppendContent(_dic, "allowEmptyBarcodes", allowEmptyBarcodes);
            SendRequest("SaveReceiptItems", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task SaveReceiptItemsAsync(Principal p, List<ReceiptItemDto> receiptItems, Guid? receiptHeaderId, bool allowEmptyBarcodes)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "receiptItems", receiptItems);
            AppendContent(_dic, "receiptHeaderId", receiptHeaderId);
            AppendContent(_dic, "allowEmptyBarcodes", allowEmptyBarcodes);
            // The awaitable form uses the same "SaveReceiptItems" operation name and the same four
            // keys as the blocking version, so both forms reach one remote operation.
            await SendRequestAsync("SaveReceiptItems", _dic);
        }
        #endregion
        
        #endregion

    }
}
