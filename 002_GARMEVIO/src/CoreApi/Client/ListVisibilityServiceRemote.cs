/*
 * Changes list-item visibility per stockpoint through the remote ListVisibilityService.
 * InsertListVis sends a single stockpoint and list item pair. UpdateListVisibility sends a batch
 * of id pairs together with the list type. Both build a GetContents dictionary keyed by parameter
 * names and use the send overload that returns no value, in synchronous and awaitable forms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ListVisibilityServiceRemote : ApiClientBase, IListVisibilityService
    {
        public ListVisibilityServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "ListVisibilityService";
        }
        /// <summary>
        /// Unlike UpdateListVisibility, this call takes no list type, only the two ids.
        /// </summary>
        public void InsertListVis(Principal p, Guid stockpointId, Guid listItemId)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "listItemId", listItemId);
            var methodName = "InsertListVis";
            SendRequest(methodName, dict, true);
        }
        public async Task InsertListVisAsync(Principal p, Guid stockpointId, Guid listItemId)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "listItemId", listItemId);
            var methodName = "InsertListVis";
            await SendRequestAsync(methodName, dict, true);
        }
        /// <summary>
        /// All pairs go as one list under updates, so a batch of any size costs a single request
        /// rather than one per pair. listType is appended last.
        /// </summary>
        public void UpdateListVisibility(Principal p, Guid stockpointId, List<KeyValuePair<Guid, Guid>> updates, ListTypes listType)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "updates", updates);
            AppendContent(dict, "listType", listType);
            var methodName = "UpdateListVisibility";
            SendRequest(methodName, dict, true);
        }
        /// <summary>
        /// Sends the same four keys as the synchronous form; failures surface when the returned
        /// task is awaited.
        /// </summary>
        public async Task UpdateListVisibilityAsync(Principal p, Guid stockpointId, List<KeyValuePair<Guid, Guid>> updates, ListTypes listType)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "stockpointId", stockpointId);
            AppendContent(dict, "updates", updates);
            AppendContent(dict, "listType", listType);
            var methodName = "UpdateListVisibility";
            await SendRequestAsync(methodName, dict, true);
        }
    }
}
