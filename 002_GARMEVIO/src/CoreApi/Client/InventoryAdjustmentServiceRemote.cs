/*
 * Client for inventory adjustments: reading adjustment views for an item and submitting a batch of
 * adjustments. Each of the two operations has a sync and an Async method that build identical
 * payloads. The read is scoped by orgId, while the write is sent with a principal.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class InventoryAdjustmentServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Stock.Contracts.IInventoryAdjustmentService
    {
        public InventoryAdjustmentServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "InventoryAdjustmentService";
        }

        public System.Collections.Generic.List<GARMEVIO.Stock.Contracts.AdjustmentView> GetAdjustmentViewsByItemId(System.String orgId, System.Guid id)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            // The item id is sent under the generic key "id", not "itemId", so the key name here
            // differs from the method name.
            AppendContent(postContents, "id", id);
            string fnName = "GetAdjustmentViewsByItemId";
            return SendRequest<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.AdjustmentView>>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.AdjustmentView>> GetAdjustmentViewsByItemIdAsync(System.String orgId, System.Guid id)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "id", id);
            string fnName = "GetAdjustmentViewsByItemId";
            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.AdjustmentView>>(fnName, postContents);
        }

        /// <summary>
        /// Sends the whole adjustments list in one request and reads no value back.
        /// </summary>
        public void ProcessAdjustments(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<GARMEVIO.Stock.Contracts.InventoryAdjustmentDto> adjustments, System.Boolean waitForStockViewQueue)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "adjustments", adjustments);
            // The flag is sent as a plain value alongside the list. What waiting on the stock view
            // queue means is decided by the receiving side, and this method returns as soon as
            // SendRequest does.
            AppendContent(postContents, "waitForStockViewQueue", waitForStockViewQueue);
            string fnName = "ProcessAdjustments";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task ProcessAdjustmentsAsync(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<GARMEVIO.Stock.Contracts.InventoryAdjustmentDto> adjustments, System.Boolean waitForStockViewQueue)
        {
            var postContents = GetContents();
            AppendContent(postContents, "p", p);
            AppendContent(postContents, "adjustments", adjustments);
            AppendContent(postContents, "waitForStockViewQueue", waitForStockViewQueue);
            string fnName = "ProcessAdjustments";
            await SendRequestAsync(fnName, postContents);
        }
    }
}
