/*
 * Sends requests to delete stock items to the remote ItemDeletionService through ApiClientBase.
 * The constructor fixes the service name, and Delete and DeleteAsync both send a principal and a
 * sequence of inventory keys and expect no result.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using System.Collections.Generic;

namespace GARMEVIO.CoreApi.Client
{
    public class ItemDeletionServiceRemote : ApiClientBase, IItemDeletionService
    {
        public ItemDeletionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "ItemDeletionService";
        }
        
        /// <summary>
        /// The key here is "principal" rather than the "p" used by the other services.
        /// inventoryKeys is appended as the sequence it is given, without being copied into a list
        /// here.
        /// </summary>
        public void Delete(Principal principal, IEnumerable<InventoryKey> inventoryKeys)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "inventoryKeys", inventoryKeys);
            var requestName = @"Delete";
            SendRequest(requestName, contents, true);
        }

        /// <summary>
        /// Awaitable form of Delete; awaiting the Task is how a caller waits for the request to
        /// finish.
        /// </summary>
        public async Task DeleteAsync(Principal principal, IEnumerable<InventoryKey> inventoryKeys)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "inventoryKeys", inventoryKeys);
            var requestName = @"Delete";
            await SendRequestAsync(requestName, contents, true);
        }
        
    }
}
