/*
 * Forwards draft deletion to the remote DraftTransferService through ApiClientBase, with matching
 * sync and async methods that send identical requests.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Threading.Tasks;
    using GARMEVIO.Stock.Contracts;

    public class DraftTransferServiceRemote : ApiClientBase, IDraftTransferService
    {
        public DraftTransferServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DraftTransferService";
        }

        /// <summary>
        /// Unlike the document clients, this sends no Principal; the org is named by the orgId
        /// string. Three entries are sent: orgId, draftId and softDelete. The softDelete flag is
        /// forwarded as given, and the bool reply is not requested.
        /// </summary>
        public void DeleteDraft(string orgId, Guid draftId, bool softDelete)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "draftId", draftId);
            AppendContent(contents, "softDelete", softDelete);
            var callName = "DeleteDraft";
            SendRequest(callName, contents, true);
        }

        public async Task DeleteDraftAsync(string orgId, Guid draftId, bool softDelete)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "draftId", draftId);
            AppendContent(contents, "softDelete", softDelete);
            var callName = "DeleteDraft";
            await SendRequestAsync(callName, contents, true);
        }
    }
}
