/*
 * Implements IToolsService by turning each call into a request to the service named
 * "ToolsService". Each method takes a dictionary from GetContents, appends every argument under a
 * key equal to its parameter name, and passes it to the inherited send call. The action string is
 * the method name without the Async suffix, and the flag is always true. The blocking and
 * awaitable forms of each call build identical contents.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ToolsServiceRemote : ApiClientBase, IToolsService
    {
        public ToolsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Assigned in the body, so it takes effect only after the base constructor has
            // completed; the sibling remote classes differ from this one mainly in this string and
            // their action names.
            this.ServiceName = "ToolsService";
        }

        /// <summary>
        /// itemId is nullable and goes to AppendContent unchanged, with no check here; the
        /// non-generic SendRequest is used, so nothing comes back to the caller.
        /// </summary>
        public void AddItem(Principal p, NewToolDto newTool, Guid? itemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "newTool", newTool);
            this.AppendContent(contents, "itemId", itemId);

            string action = "AddItem";
            this.SendRequest(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of AddItem with the same three keys and action.
        /// </summary>
        public async Task AddItemAsync(Principal p, NewToolDto newTool, Guid? itemId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "newTool", newTool);
            this.AppendContent(contents, "itemId", itemId);

            string action = "AddItem";
            await this.SendRequestAsync(action, contents, true);
        }

        /// <summary>
        /// The whole changeOwners list is sent as one value under a single key, and an empty or
        /// null list is passed to AppendContent as is; the returned Guid is whatever
        /// SendRequest&lt;Guid&gt; yields.
        /// </summary>
        public Guid BeginChangeOwnersJobs(Principal p, List<ChangeOwnerDto> changeOwners)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "changeOwners", changeOwners);

            string action = "BeginChangeOwnersJobs";
            return this.SendRequest<Guid>(action, contents, true);
        }

        /// <summary>
        /// Awaitable form of BeginChangeOwnersJobs, built from the same contents.
        /// </summary>
        public async Task<Guid> BeginChangeOwnersJobsAsync(Principal p, List<ChangeOwnerDto> changeOwners)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "changeOwners", changeOwners);

            string action = "BeginChangeOwnersJobs";
            return await this.SendRequestAsync<Guid>(action, contents, true);
        }
    }
}
