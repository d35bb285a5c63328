using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Purchasing.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Purchasing.Contracts
{
    /// <summary>
    /// Defines methods for receipt operations.
    /// </summary>
    public interface IReceiptsService
    {
        /// <summary>
        /// Receipt items based on the information given in the newItems parameter.
        /// </summary>
        /// <param name="p">The user's principal information.</param>
        /// <param name="newItems">The list of information used to receipt items.</param>
        void CreateReceiptItems(Principal p, List<ReceiptItemDto> newItems);

        /// <summary>
        /// Asynchronously receipt items based on the information given in the newItems parameter.
        /// </summary>
        /// <param name="p">The user's principal information.</param>
        /// <param name="newItems">The list of information used to receipt items.</param>
        Task CreateReceiptItemsAsync(Principal p, List<ReceiptItemDto> newItems);

        /// <summary>
        /// Saves the receipt items.
        /// </summary>
        /// <param name="p">The user's principal information.</param>
        /// <param name="receiptItems">The items being saved to the receipt.</param>
        /// <param name="receiptHeaderId">The receipt header Id.</param>
        /// <param name="allowEmptyBarcodes">Indicates whether or not to save invalid barcodes.</param>
        void SaveReceiptItems(Principal p, List<ReceiptItemDto> receiptItems, Guid? receiptHeaderId,
            bool allowEmptyBarcodes);
        
        /// <summary>
        /// Asynchronously saves the receipt items.
        /// </summary>
        /// <param name="p">The user's principal information.</param>
        /// <param name="receiptItems">The items being saved to the receipt.</param>
        /// <param name="receiptHeaderId">The receipt header Id.</param>
        /// <param name="allowEmptyBarcodes">Indicates whether or not to save invalid barcodes.</param>
        Task SaveReceiptItemsAsync(Principal p, List<ReceiptItemDto> receiptItems, Guid? receiptHeaderId,
            bool allowEmptyBarcodes);
    }
}
