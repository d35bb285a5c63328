/*
 * Wraps the receiving workflow's REST calls: searching purchase orders and their lines, listing
 * receipt items, and posting receipt headers, lines, notes, signatures and image attachments. Each
 * method builds a route, adds a request body or a paging query from CreateParams, and calls the
 * BaseService GetHttp or PostHttp helpers. Returned DTOs are converted to view models through
 * DataMapper. The paged lookups copy Page, PageSize and TotalRecordCount from the server response
 * and return null when the call or its Response is null. CreateReceiptHeader and GetReceiptId
 * return a receipt Guid, and the line, note, signature and attachment calls each take a receipt id
 * in their route or body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Dto.Receipts;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class ReceivingService : BaseService
    {
        public async Task<PagedResultSet<PurchaseOrderSummaryModel>> GetPurchaseOrderSummaries(string searchText = null,
                                                                                               byte? statusId = null,
                                                                                               int page = 1, int pageSize = 25)
        {
            // Search criteria go in the POST body rather than the query string. A null searchText
            // or statusId is passed through unchanged, so no filtering happens on the client.
            PurchaseOrderSearchRequest request = new PurchaseOrderSearchRequest
            {
                SearchText = searchText,
                StatusId = statusId,
                Page = page,
                PageSize = pageSize
            };
            // The null-conditional covers both a null wrapper and a null Response, and either case
            // returns null to the caller rather than an empty page.
            var response = (await PostHttp<PagedResultSet<PurchaseOrderSummaryDto>>("purchaseorders/search", null, request))?.Response;
            if (response == null) return null;

            // Paging values are echoed from the server's result rather than from the arguments, so
            // the caller sees whatever page and size the server reports.
            return new PagedResultSet<PurchaseOrderSummaryModel>
            {
                Page = response.Page,
                PageSize = response.PageSize,
                TotalRecordCount = response.TotalRecordCount,
                Results = DataMapper.Map(response.Results)
            };
        }

        public async Task<PagedResultSet<PurchaseOrderLineModel>> GetPurchaseOrderLines(Guid purchaseOrderId, string searchText = null,
                                                                                        byte? statusId = null,
                                                                                        int page = 1, int pageSize = 25)
        {
            POLineSearchRequestDto request = new POLineSearchRequestDto
            {
                SearchText = searchText,
                StatusId = statusId,
                Page = page,
                PageSize = null
            };
 
           // The purchase order id is embedded in the route, and the filter values travel in the
           // body.
           var results = await PostHttp<PagedResultSet<PurchaseOrderLineModelDto>>(string.Format("purchaseOrders/{0}/search", purchaseOrderId), null, request);

             if (results?.Response == null) return null;

            var list = DataMapper.Map(results.Response.Results);

            var retValue = new PagedResultSet<PurchaseOrderLineModel>
            {
                Page = results.Response.Page,
                PageSize = results.Response.PageSize,
                TotalRecordCount = results.Response.TotalRecordCount,
                Results = list
            };
            return retValue;
        }

        public async Task<PurchaseOrderHeaderModel> GetPurchaseOrderById(Guid purchaseOrderId)
        {
            // Returns null when no header comes back, and otherwise the header mapped to its
            // model.
            var result = await GetHttp<PurchaseOrderHeaderModelDto>(string.Format("PurchaseOrders/{0}", purchaseOrderId));
            if (result?.Response == null) return null;

            return DataMapper.Map(result.Response);
        }

        public async Task<PagedResultSet<ReceiptLineModel>> GetItemsToAdd(Guid purchaseOrderId, Guid lineId, int quantity, int page = 1, int pageSize = 25)
        {
            // Paging goes in the query string, while the route carries the order, the line and the
            // quantity. For example, quantity 3 for line L builds
            // Receipts/PurchaseOrder/{order}/Line/L/New/3.
            NameValueCollection querryString = CreateParams(page, pageSize);
            var result = await GetHttp<PagedResultSet<ReceiptItemDto>>(string.Format("Receipts/PurchaseOrder/{0}/Line/{1}/New/{2}", purchaseOrderId, lineId, quantity), querryString);
            if (result?.Response == null) return null;

            var list = DataMapper.Map(result.Response.Results);

            var retValue = new PagedResultSet<ReceiptLineModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = list
            };
            return retValue;
        }

        internal async Task<bool> SaveImageAttachment(Guid purchaseOrderId, byte[] imageBytes, Guid receiptHeaderId)
        {
            // Both guards run before any content is built, so an empty order id or missing bytes
            // throws instead of posting.
            if (purchaseOrderId == Guid.Empty) throw new ArgumentOutOfRangeException(nameof(purchaseOrderId));
            if (imageBytes == null) throw new ArgumentNullException(nameof(imageBytes));

            // Create the multipart form data request
            MultipartFormDataContent multiPartContent = new MultipartFormDataContent();
            // The bytes are sent as one multipart part named file with the fixed filename
            // attachment.jpg, whatever format the image actually has.
            StreamContent streamContent = new StreamContent(new MemoryStream(imageBytes));
            streamContent.Headers.Add("Content-Type", "application/octet-stream");
            streamContent.Headers.Add("Content-Disposition", @"form-data; name=""file""; filename=""attachment.jpg""");
            multiPartContent.Add(streamContent, "file", "attachment.jpg");

            // Both the order id and the receipt header id are placed in the route, and success is
            // read from the wrapper's IsSuccess flag.
            var result = await PostHttp<DefaultResponseDto>(string.Format("Receipts/Attachment/{0}/Existing/{1}", purchaseOrderId, receiptHeaderId), null, multiPartContent);
            return result.IsSuccess;
        }

        public async Task<PagedResultSet<ReceiptLineModel>> GetItemsToView(Guid purchaseOrderId, Guid lineId, int page = 1, int pageSize = 25)
        {
            // Has the same shape as GetItemsToAdd, but it targets the Existing route and sends no
            // quantity.
            NameValueCollection querryString = CreateParams(page, pageSize);
            var result = await GetHttp<PagedResultSet<ReceiptItemDto>>(
                string.Format("Receipts/PurchaseOrder/{0}/Line/{1}/Existing",
                    purchaseOrderId, lineId), querryString);
            if (result?.Response == null) return null;

            var list = DataMapper.Map(result.Response.Results);

            var retValue = new PagedResultSet<ReceiptLineModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = list
            };
            return retValue;
        }

        public async Task UpdateReceivedItems(List<ReceiptLineModel> items, Guid receiptHeaderId)
        {
            // The model lines are mapped to DTOs and posted as a list. The response is typed as
            // object and discarded, so the caller gets no success value.
            var dtos = DataMapper.Map(items);
            await PostHttp<object>(string.Format("Receipts/UpdateLines/{0}", receiptHeaderId), null, dtos);
        }

        public async Task<Guid> GetReceiptId(Guid purchaseOrderId)
        {
            // The Guid is taken straight from the response wrapper, with no mapping.
            var result = await GetHttp<Guid>(string.Format("Receipts/GetReceiptId/{0}", purchaseOrderId), null);
            return result.Response;
        }

        public async Task<bool> WasReceivedByOldDesktop(Guid purchaseOrderLineId)
        {
            var result = await GetHttp<bool>(string.Format("Receipts/WasReceivedByOldDesktop/{0}", purchaseOrderLineId), null);
            return result.Response;
        }

        public async Task<bool> SaveSignature(byte[] sigImage, Guid receiptId)
        {
            // A null image posts nothing and reports false, the same result a failed upload gives.
            if (sigImage != null)
            {
                // Create the multipart form data request
                MultipartFormDataContent multiPartContent = new MultipartFormDataContent();
                // Built the same way as the image attachment upload, with signature.jpg as the
                // part's filename.
                StreamContent streamContent = new StreamContent(new MemoryStream(sigImage));
                streamContent.Headers.Add("Content-Type", "application/octet-stream");
                streamContent.Headers.Add("Content-Disposition", @"form-data; name=""file""; filename=""signature.jpg""");
                multiPartContent.Add(streamContent, "file", "signature.jpg");

                return (await PostHttp<object>(string.Format("Receipts/SaveSignature/{0}", receiptId), null, multiPartContent)).IsSuccess;
            }
            return false;
        }

        public async Task<PagedResultSet<ReceiptLineModel>> SearchReceiptLines(Guid purchaseOrderLineId, string searchText, int page, int pageSize)
        {
            // Unlike the purchase order line search, the line id travels in the request body
            // rather than the route, and page and pageSize have no defaults.
            ReceiptLineSearchRequest request = new ReceiptLineSearchRequest
            {
                PurchaseOrderLineId = purchaseOrderLineId,
                SearchText = searchText,
                Page = page,
                PageSize = pageSize
            };
            var response = (await PostHttp<PagedResultSet<ReceiptItemDto>>("Receipts/SearchReceiptItems", null, request))?.Response;
            if (response == null) return null;

            return new PagedResultSet<ReceiptLineModel>
            {
                Page = response.Page,
                PageSize = response.PageSize,
                TotalRecordCount = response.TotalRecordCount,
                Results = DataMapper.Map(response.Results)
            };
        }

        public async Task UpdateReceiptHeaderNote(Guid receiptHeaderId, string note)
        {
            ReceiptHeaderNote dto = new ReceiptHeaderNote
            {
                ReceiptId = receiptHeaderId,
                Note = note
            };
            // The receipt id and note are posted together as a ReceiptHeaderNote body. The string
            // reply is not returned.
            await PostHttp<string>("Receipts/SaveNote", null, dto);
        }

        /// <summary>
        /// A blank or whitespace note is left out of the route entirely. A non-blank note is
        /// appended to the route as a single escaped segment.
        /// </summary>
        public async Task<Guid> CreateReceiptHeader(Guid purchaseOrderId, string note = null)
        {
            var endpoint = string.Format("Receipts/Header/{0}", purchaseOrderId);
            // For example, a note of "box damaged" gives Receipts/Header/{id}/Note/box%20damaged.
            // EscapeDataString keeps a slash in the note from adding extra route segments.
            if (!string.IsNullOrWhiteSpace(note)) endpoint += "/Note/" + Uri.EscapeDataString(note);
            // Posts with no body, and the new header's Guid is read from Response.
            return (await PostHttp<Guid>(endpoint, null)).Response;
        }
    }
}
