/*
 * Forwards document and folder revision-history queries to a remote service through ApiClientBase.
 * Each method gets a fresh contents object from GetContents and adds its arguments under literal
 * keys. It then passes the contents and a call name to a base send helper, which returns the reply
 * typed as a list of revision DTOs. The sync and async forms of each query send the same keys and
 * call name.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Files.Contracts;
    using GARMEVIO.Users.Client;

    public class DocumentCentralHistoryServiceRemote : ApiClientBase, IDocumentCentralHistoryService
    {
        /// <summary>
        /// ServiceName is assigned only after the base constructor has finished, so code running
        /// inside that constructor cannot see it; only calls made after construction pick up this
        /// value.
        /// </summary>
        public DocumentCentralHistoryServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DocumentCentralHistoryService";
        }

        /// <summary>
        /// The call name is the method name without Async and is shared with the async overload.
        /// The keys "p" and "documentId" are string literals, so renaming a parameter leaves the
        /// request unchanged.
        /// </summary>
        public List<DocumentRevisionDto> GetDocumentHistory(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocumentHistory";
            return SendRequest<List<DocumentRevisionDto>>(callName, contents, true);
        }

        public async Task<List<DocumentRevisionDto>> GetDocumentHistoryAsync(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocumentHistory";
            return await SendRequestAsync<List<DocumentRevisionDto>>(callName, contents, true);
        }

        public List<DocumentFolderRevisionDto> GetFolderHistory(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetFolderHistory";
            return SendRequest<List<DocumentFolderRevisionDto>>(callName, contents, true);
        }

        /// <summary>
        /// Mirrors GetFolderHistory key for key; a change to a key or the call name must be made in
        /// both methods, or the two overloads will send different requests.
        /// </summary>
        public async Task<List<DocumentFolderRevisionDto>> GetFolderHistoryAsync(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetFolderHistory";
            return await SendRequestAsync<List<DocumentFolderRevisionDto>>(callName, contents, true);
        }
    }
}
