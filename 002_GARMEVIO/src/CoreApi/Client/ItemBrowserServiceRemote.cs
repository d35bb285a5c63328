/*
 * Forwards item browsing requests to the remote ItemBrowserService through ApiClientBase. The
 * constructor fixes the service name, and both methods send the principal, criteria and filter
 * under the same keys and read the reply as a list of ItemBrowserView.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using System.Collections.Generic;

namespace GARMEVIO.CoreApi.Client
{
    public class ItemBrowserServiceRemote : ApiClientBase, IItemBrowserService
    {
        public ItemBrowserServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "ItemBrowserService";
        }
        
        /// <summary>
        /// The criteria travel under the one-letter key "c", taken from the parameter name. A
        /// renamed parameter would not change that key.
        /// </summary>
        public List<ItemBrowserView> GetItemsAssignedTo(Principal p, BrowserCriteria c, System.String filter)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "c", c);
            AppendContent(contents, "filter", filter);
            var requestName = @"GetItemsAssignedTo";
            return SendRequest<List<ItemBrowserView>>(requestName, contents, true);
        }

        /// <summary>
        /// Awaitable form of GetItemsAssignedTo; its keys and operation name must stay in step with
        /// the blocking form.
        /// </summary>
        public async Task<List<ItemBrowserView>> GetItemsAssignedToAsync(Principal p, BrowserCriteria c, System.String filter)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "c", c);
            AppendContent(contents, "filter", filter);
            var requestName = @"GetItemsAssignedTo";
            return await SendRequestAsync<List<ItemBrowserView>>(requestName, contents, true);
        }
        
    }
}
