/*
 * Remote client for kit lookups, built like the other service clients: arguments go into a
 * container under string keys and are sent with an operation name through SendRequest or
 * SendRequestAsync. The nullable kitAssignmentId and itemId are appended unconditionally, and no
 * branch here skips them when they are null. Both contents lookups read their reply as a list of
 * BrowserView.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class KitsServiceRemote : ApiClientBase, IKitsService
    {
        public KitsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) => ServiceName = "KitsService";

        /// <summary>
        /// Sends four values for one kit: orgId, kitId and the two optional filters.
        /// </summary>
        public List<BrowserView> GetKitContents(String orgId, System.Guid kitId, System.Guid? kitAssignmentId, System.Guid? itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "kitId", kitId);
            AppendContent(contents, "kitAssignmentId", kitAssignmentId);
            AppendContent(contents, "itemId", itemId); var method = "GetKitContents";
            return SendRequest<List<BrowserView>>(method, contents,  true);
        }
        public async Task<List<BrowserView>> GetKitContentsAsync(String orgId, System.Guid kitId, System.Guid? kitAssignmentId, System.Guid? itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "kitId", kitId);
            AppendContent(contents, "kitAssignmentId", kitAssignmentId);
            AppendContent(contents, "itemId", itemId); var method = "GetKitContents";
            return await SendRequestAsync<List<BrowserView>>(method, contents,  true);
        }
        /// <summary>
        /// The return type is a plain Guid, so there is no null case at this level. Whatever the
        /// reply holds is read into a Guid.
        /// </summary>
        public System.Guid GetTopKitId(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetTopKitId";
            return SendRequest<System.Guid>(method, contents,  true);
        }
        public async Task<System.Guid> GetTopKitIdAsync(String orgId, System.Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "itemId", itemId); var method = "GetTopKitId";
            return await SendRequestAsync<System.Guid>(method, contents,  true);
        }
        /// <summary>
        /// List form of GetKitContents, sent under its own operation name "GetKitsContents" with
        /// the key "kitIds". One kitAssignmentId and one itemId go with the whole list.
        /// </summary>
        public List<BrowserView> GetKitsContents(String orgId, List<Guid> kitIds, System.Guid? kitAssignmentId, System.Guid? itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "kitIds", kitIds);
            AppendContent(contents, "kitAssignmentId", kitAssignmentId);
            AppendContent(contents, "itemId", itemId); var method = "GetKitsContents";
            return SendRequest<List<BrowserView>>(method, contents,  true);
        }
        public async Task<List<BrowserView>> GetKitsContentsAsync(String orgId, List<Guid> kitIds, System.Guid? kitAssignmentId, System.Guid? itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "kitIds", kitIds);
            AppendContent(contents, "kitAssignmentId", kitAssignmentId);
            AppendContent(contents, "itemId", itemId); var method = "GetKitsContents";
            return await SendRequestAsync<List<BrowserView>>(method, contents,  true);
        }
    }
}
