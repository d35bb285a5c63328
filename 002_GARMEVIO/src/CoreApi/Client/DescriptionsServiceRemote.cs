/*
 * Wraps a remote descriptions service: single and bulk reads, a lookup from text to an id, saves,
 * deletes and a table-based update. Each operation has a blocking and an Async form that build the
 * same contents dictionary and differ only in calling SendRequest or SendRequestAsync. All of them
 * pass UseToken: true. Most methods key the principal as "p", but Save and SaveList key it as
 * "principal". UpdateDescriptions is the one method here that sends a DataTable, added through
 * AppendDataTable instead of AppendContent<T>.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DescriptionsServiceRemote : ApiClientBase, IDescriptionsService
    {
        public DescriptionsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DescriptionsService";
        }

        /// <summary>
        /// Returns only the description string for one id; Get below returns whole DescriptionDto
        /// objects and accepts several ids.
        /// </summary>
        public System.String GetDescription(GARMEVIO.Users.Client.Principal p, System.Guid descriptionId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "descriptionId", descriptionId);
            string url = "GetDescription";

            return SendRequest<System.String>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Same two entries and operation name as GetDescription; the string is available once the
        /// awaited task completes.
        /// </summary>
        public async Task<System.String> GetDescriptionAsync(GARMEVIO.Users.Client.Principal p, System.Guid descriptionId)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "descriptionId", descriptionId);
            string url = "GetDescription";

            return await SendRequestAsync<System.String>(url, contents, UseToken: true);
        }

        /// <summary>
        /// AppendContent is called for all four filters whatever their values. Nothing here decides
        /// how a null desc or an empty ids array narrows the result; that is left to the receiver.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto> Get(GARMEVIO.Users.Client.Principal p, System.String desc, System.Guid[] ids, System.Boolean excludeDeleted)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "desc", desc);
            AppendContent<System.Guid[]>(contents, "ids", ids);
            // The flag is passed through unchanged; this client filters nothing itself.
            AppendContent<System.Boolean>(contents, "excludeDeleted", excludeDeleted);
            string url = "Get";

            return SendRequest<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Async twin of Get with the same four entries and the same "Get" operation name.
        /// </summary>
        public async Task<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>> GetAsync(GARMEVIO.Users.Client.Principal p, System.String desc, System.Guid[] ids, System.Boolean excludeDeleted)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "desc", desc);
            AppendContent<System.Guid[]>(contents, "ids", ids);
            AppendContent<System.Boolean>(contents, "excludeDeleted", excludeDeleted);
            string url = "Get";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Takes IEnumerable rather than List, so callers can pass any sequence. This method does
        /// not enumerate it itself and hands it straight to AppendContent.
        /// </summary>
        public void DeleteList(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.IEnumerable<GARMEVIO.Mobile.Shared.Dto.DescriptionDto> descriptions)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Collections.Generic.IEnumerable<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(contents, "descriptions", descriptions);
            string url = "DeleteList";

            // Nothing is returned; DeleteDesciptionById, by contrast, returns a Boolean from the
            // receiver.
            SendRequest(url, contents, UseToken: true);
        }

        public async Task DeleteListAsync(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.IEnumerable<GARMEVIO.Mobile.Shared.Dto.DescriptionDto> descriptions)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Collections.Generic.IEnumerable<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(contents, "descriptions", descriptions);
            string url = "DeleteList";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// The DataTable goes through AppendDataTable, not AppendContent&lt;T&gt;, so it gets the
        /// base class's table-specific step. DepartmentServiceRemote.Update uses AppendDataSet for
        /// a whole DataSet instead.
        /// </summary>
        public void UpdateDescriptions(GARMEVIO.Users.Client.Principal p, System.Data.DataTable table)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendDataTable(contents, "table", table);
            string url = "UpdateDescriptions";

            SendRequest(url, contents, UseToken: true);
        }

        /// <summary>
        /// Async twin of UpdateDescriptions with the same "p" and "table" entries.
        /// </summary>
        public async Task UpdateDescriptionsAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataTable table)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendDataTable(contents, "table", table);
            string url = "UpdateDescriptions";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        public void Save(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Mobile.Shared.Dto.DescriptionDto description)
        {
            Dictionary<string, string> contents = GetContents();
            // The key is "principal" here, not "p" as in the read and delete methods. A line
            // copied from one method into another must keep the key of the method it lands in.
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>(contents, "description", description);
            string url = "Save";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task SaveAsync(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Mobile.Shared.Dto.DescriptionDto description)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>(contents, "description", description);
            string url = "Save";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// Sends the whole list as one "descriptions" entry in a single request. DeleteList uses
        /// the same key name, and the operation-name string is what tells the two apart.
        /// </summary>
        public void SaveList(GARMEVIO.Users.Client.Principal principal, System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto> descriptions)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(contents, "descriptions", descriptions);
            string url = "SaveList";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto> descriptions)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.DescriptionDto>>(contents, "descriptions", descriptions);
            string url = "SaveList";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// The result type is Guid?, so null is a possible answer and callers must check HasValue
        /// before using the id. Both the description text and the type string are sent, and the
        /// lookup itself happens remotely.
        /// </summary>
        public System.Nullable<System.Guid> GetDescriptionIdByString(GARMEVIO.Users.Client.Principal p, System.String description, System.String type)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "description", description);
            AppendContent<System.String>(contents, "type", type);
            string url = "GetDescriptionIdByString";

            return SendRequest<System.Nullable<System.Guid>>(url, contents, UseToken: true);
        }

        public async Task<System.Nullable<System.Guid>> GetDescriptionIdByStringAsync(GARMEVIO.Users.Client.Principal p, System.String description, System.String type)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "description", description);
            AppendContent<System.String>(contents, "type", type);
            string url = "GetDescriptionIdByString";

            return await SendRequestAsync<System.Nullable<System.Guid>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Returns the Boolean from SendRequest, unlike DeleteList, which returns nothing. The
        /// operation-name literal repeats the method's own spelling, and altering it changes the
        /// operation named in the request.
        /// </summary>
        public System.Boolean DeleteDesciptionById(GARMEVIO.Users.Client.Principal p, System.Guid Id)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            // The key is "Id" with a capital I, following the parameter name, unlike the
            // "descriptionId" key in GetDescription. Keys are plain strings, so their case is sent
            // exactly as written.
            AppendContent<System.Guid>(contents, "Id", Id);
            string url = "DeleteDesciptionById";

            return SendRequest<System.Boolean>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Async twin of DeleteDesciptionById with the same "p" and "Id" entries; the Boolean
        /// arrives when the awaited task completes.
        /// </summary>
        public async Task<System.Boolean> DeleteDesciptionByIdAsync(GARMEVIO.Users.Client.Principal p, System.Guid Id)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid>(contents, "Id", Id);
            string url = "DeleteDesciptionById";

            return await SendRequestAsync<System.Boolean>(url, contents, UseToken: true);
        }
    }
}
