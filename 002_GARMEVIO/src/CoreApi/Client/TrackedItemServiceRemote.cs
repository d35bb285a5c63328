/*
 * Implements ITrackedItemService by sending its one search action to the service named
 * "TrackedItemService", in blocking and awaitable forms. Both forms send p and the search DTO
 * under the key searchGpsTrackedItemDto. Each returns the SearchGpsTrackedItemResult that the
 * inherited generic send call produces.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class TrackedItemServiceRemote : ApiClientBase, ITrackedItemService
    {
        public TrackedItemServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "TrackedItemService";
        }

        /// <summary>
        /// The search DTO is sent as a single value and none of its fields are read here, so all
        /// criteria must already be set on it before the call.
        /// </summary>
        public SearchGpsTrackedItemResult SearchGpsTrackedItems(Principal p, SearchGpsTrackedItemDto searchGpsTrackedItemDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "searchGpsTrackedItemDto", searchGpsTrackedItemDto);

            string action = "SearchGpsTrackedItems";
            return this.SendRequest<SearchGpsTrackedItemResult>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of the search, sending the same two keys and the same action.
        /// </summary>
        public async Task<SearchGpsTrackedItemResult> SearchGpsTrackedItemsAsync(Principal p, SearchGpsTrackedItemDto searchGpsTrackedItemDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "searchGpsTrackedItemDto", searchGpsTrackedItemDto);

            string action = "SearchGpsTrackedItems";
            return await this.SendRequestAsync<SearchGpsTrackedItemResult>(action, contents, true);
        }
    }
}
