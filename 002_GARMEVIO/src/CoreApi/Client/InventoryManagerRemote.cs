/*
 * Client for the inventory manager with one operation, SendItems, as a sync and an Async method.
 * Both send a list of item ids and a principal and read nothing back.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class InventoryManagerRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Stock.Contracts.IInventoryManager
    {
        public InventoryManagerRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "InventoryManager";
        }

        public void SendItems(System.Collections.Generic.List<System.Guid> itemIds, GARMEVIO.Users.Client.Principal p)
        {
            var postContents = GetContents();
            // Unlike most methods in these clients, the principal comes after the data here, both
            // in the signature and in the order the keys are appended.
            AppendContent(postContents, "itemIds", itemIds);
            AppendContent(postContents, "p", p);
            string fnName = "SendItems";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task SendItemsAsync(System.Collections.Generic.List<System.Guid> itemIds, GARMEVIO.Users.Client.Principal p)
        {
            var postContents = GetContents();
            AppendContent(postContents, "itemIds", itemIds);
            AppendContent(postContents, "p", p);
            string fnName = "SendItems";
            await SendRequestAsync(fnName, postContents);
        }
    }
}
