/*
 * Exposes the document and folder operations of a remote service through ApiClientBase: adding,
 * reading, updating, copying, moving, recycling and restoring items, plus org-level folder listing
 * and search. Each method gets its own contents object from GetContents, so calls share no
 * per-request state. It adds the principal under "p" first, then its other arguments under literal
 * keys, and hands the contents and a call name to a base send helper. Sync methods call
 * SendRequest and async ones await SendRequestAsync with the same keys and call name. AddDocument
 * and ReplaceDocument attach a file through AppendStream, and GetDocument fetches one through
 * SendRequestReturnStream.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using GARMEVIO.Files.Contracts;
    using GARMEVIO.Users.Client;

    public class DocumentCentralServiceRemote : ApiClientBase, IDocumentCentralService
    {
        /// <summary>
        /// ServiceName is set after the base constructor has already run, so that constructor
        /// cannot read it; every request method below runs later and sees this value.
        /// </summary>
        public DocumentCentralServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DocumentCentralService";
        }

        /// <summary>
        /// Sends four entries in order: p, document, fileStream and skipSafetyDocsSync. The file
        /// goes through AppendStream rather than AppendContent. This method neither rewinds nor
        /// disposes fileStream, so the stream's position and lifetime stay with the caller.
        /// </summary>
        public void AddDocument(Principal p, DocumentDto document, Stream fileStream, bool skipSafetyDocsSync)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            AppendStream(contents, "fileStream", fileStream);
            // The flag is forwarded exactly as given; nothing on this side acts on it.
            AppendContent(contents, "skipSafetyDocsSync", skipSafetyDocsSync);
            var callName = "AddDocument";
            SendRequest(callName, contents, true);
        }

        /// <summary>
        /// Because this method is async, an exception from GetContents, AppendStream or
        /// SendRequestAsync is stored in the returned Task rather than thrown at the call. Callers
        /// see the failure only when they await.
        /// </summary>
        public async Task AddDocumentAsync(Principal p, DocumentDto document, Stream fileStream, bool skipSafetyDocsSync)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            AppendStream(contents, "fileStream", fileStream);
            AppendContent(contents, "skipSafetyDocsSync", skipSafetyDocsSync);
            var callName = "AddDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Returns the reply typed as DocumentDto with no null check here, so whatever SendRequest
        /// yields for an unknown id reaches the caller unchanged.
        /// </summary>
        public DocumentDto GetDocumentDetails(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocumentDetails";
            return SendRequest<DocumentDto>(callName, contents, true);
        }

        public async Task<DocumentDto> GetDocumentDetailsAsync(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocumentDetails";
            return await SendRequestAsync<DocumentDto>(callName, contents, true);
        }

        /// <summary>
        /// Same shape as GetDocumentDetails, but keyed by "folderId" and typed as
        /// DocumentFolderDto.
        /// </summary>
        public DocumentFolderDto GetFolderDetails(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetFolderDetails";
            return SendRequest<DocumentFolderDto>(callName, contents, true);
        }

        public async Task<DocumentFolderDto> GetFolderDetailsAsync(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetFolderDetails";
            return await SendRequestAsync<DocumentFolderDto>(callName, contents, true);
        }

        /// <summary>
        /// Sends a folder id and gets back the documents as a List&lt;DocumentDto&gt;. The list
        /// comes straight from SendRequest; no filtering or sorting happens on this side.
        /// </summary>
        public List<DocumentDto> GetDocumentsDetailsByFolderId(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetDocumentsDetailsByFolderId";
            return SendRequest<List<DocumentDto>>(callName, contents, true);
        }

        public async Task<List<DocumentDto>> GetDocumentsDetailsByFolderIdAsync(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "GetDocumentsDetailsByFolderId";
            return await SendRequestAsync<List<DocumentDto>>(callName, contents, true);
        }

        /// <summary>
        /// Sends the whole DTO under a single "document" key, two entries in all. No stream is
        /// attached, so only the document's data, not its file, travels with this call;
        /// ReplaceDocument is the call that carries a file.
        /// </summary>
        public void UpdateDocument(Principal p, DocumentDto document)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            var callName = "UpdateDocument";
            SendRequest(callName, contents, true);
        }

        public async Task UpdateDocumentAsync(Principal p, DocumentDto document)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            var callName = "UpdateDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// The whole id list travels as one entry under "documentIds", not one request per id. An
        /// empty or null list is not checked here and is passed to AppendContent as is.
        /// </summary>
        public void RecycleDocuments(Principal p, List<Guid> documentIds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentIds", documentIds);
            var callName = "RecycleDocuments";
            SendRequest(callName, contents, true);
        }

        public async Task RecycleDocumentsAsync(Principal p, List<Guid> documentIds)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentIds", documentIds);
            var callName = "RecycleDocuments";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// The single-item form uses its own call name, RecycleDocument, and the key "documentId".
        /// It is a separate remote call, not a wrapper over RecycleDocuments with a one-item list.
        /// </summary>
        public void RecycleDocument(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "RecycleDocument";
            SendRequest(callName, contents, true);
        }

        public async Task RecycleDocumentAsync(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "RecycleDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Unlike the other reads, this uses SendRequestReturnStream and returns the Stream
        /// directly. The stream is neither read nor disposed here, so closing it is left to the
        /// caller.
        /// </summary>
        public Stream GetDocument(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocument";
            return SendRequestReturnStream(callName, contents, true);
        }

        /// <summary>
        /// Async counterpart of GetDocument; the same call name and keys apply, and the stream it
        /// returns is likewise not disposed by this method.
        /// </summary>
        public async Task<Stream> GetDocumentAsync(Principal p, Guid documentId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "documentId", documentId);
            var callName = "GetDocument";
            return await SendRequestReturnStreamAsync(callName, contents, true);
        }

        public void CopyDocument(Principal p, Guid fromDocumentId, DocumentDto toDocument)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "fromDocumentId", fromDocumentId);
            AppendContent(contents, "toDocument", toDocument);
            var callName = "CopyDocument";
            SendRequest(callName, contents, true);
        }

        public async Task CopyDocumentAsync(Principal p, Guid fromDocumentId, DocumentDto toDocument)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "fromDocumentId", fromDocumentId);
            AppendContent(contents, "toDocument", toDocument);
            var callName = "CopyDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Like AddDocument but with no file: three entries, p, folder and skipSafetyDocsSync, with
        /// the flag forwarded unchanged.
        /// </summary>
        public void AddFolder(Principal p, DocumentFolderDto folder, bool skipSafetyDocsSync)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            AppendContent(contents, "skipSafetyDocsSync", skipSafetyDocsSync);
            var callName = "AddFolder";
            SendRequest(callName, contents, true);
        }

        public async Task AddFolderAsync(Principal p, DocumentFolderDto folder, bool skipSafetyDocsSync)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            AppendContent(contents, "skipSafetyDocsSync", skipSafetyDocsSync);
            var callName = "AddFolder";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Sends the full folder DTO under "folder", two entries in all, mirroring UpdateDocument
        /// for folders.
        /// </summary>
        public void UpdateFolder(Principal p, DocumentFolderDto folder)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            var callName = "UpdateFolder";
            SendRequest(callName, contents, true);
        }

        public async Task UpdateFolderAsync(Principal p, DocumentFolderDto folder)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            var callName = "UpdateFolder";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Only the principal is sent; no org id or folder argument is added. The reply is typed as
        /// a Guid and returned unchanged.
        /// </summary>
        public Guid GetOrgRootFolderId(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetOrgRootFolderId";
            return SendRequest<Guid>(callName, contents, true);
        }

        /// <summary>
        /// Guid is a value type, so the awaited result can never be null here.
        /// </summary>
        public async Task<Guid> GetOrgRootFolderIdAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetOrgRootFolderId";
            return await SendRequestAsync<Guid>(callName, contents, true);
        }

        /// <summary>
        /// Sends nothing but the principal and returns the reply as a
        /// List&lt;DocumentFolderDto&gt;. It takes no search parameters, unlike SearchOrgFolders.
        /// </summary>
        public List<DocumentFolderDto> GetOrgFolders(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetOrgFolders";
            return SendRequest<List<DocumentFolderDto>>(callName, contents, true);
        }

        public async Task<List<DocumentFolderDto>> GetOrgFoldersAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetOrgFolders";
            return await SendRequestAsync<List<DocumentFolderDto>>(callName, contents, true);
        }

        /// <summary>
        /// SearchOrgFolders and SearchOrgDocuments send the same two entries, p and "searchParams".
        /// Only the call name and the result type differ, so one DocumentSearchParamsDto can drive
        /// either search.
        /// </summary>
        public List<DocumentFolderDto> SearchOrgFolders(Principal p, DocumentSearchParamsDto searchParams)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "searchParams", searchParams);
            var callName = "SearchOrgFolders";
            return SendRequest<List<DocumentFolderDto>>(callName, contents, true);
        }

        public async Task<List<DocumentFolderDto>> SearchOrgFoldersAsync(Principal p, DocumentSearchParamsDto searchParams)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "searchParams", searchParams);
            var callName = "SearchOrgFolders";
            return await SendRequestAsync<List<DocumentFolderDto>>(callName, contents, true);
        }

        /// <summary>
        /// Document counterpart of SearchOrgFolders; the reply is typed as a
        /// List&lt;DocumentDto&gt; instead of folders.
        /// </summary>
        public List<DocumentDto> SearchOrgDocuments(Principal p, DocumentSearchParamsDto searchParams)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "searchParams", searchParams);
            var callName = "SearchOrgDocuments";
            return SendRequest<List<DocumentDto>>(callName, contents, true);
        }

        public async Task<List<DocumentDto>> SearchOrgDocumentsAsync(Principal p, DocumentSearchParamsDto searchParams)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "searchParams", searchParams);
            var callName = "SearchOrgDocuments";
            return await SendRequestAsync<List<DocumentDto>>(callName, contents, true);
        }

        /// <summary>
        /// Takes a folder id under "folderId" rather than a DTO, matching RecycleDocument's by-id
        /// shape.
        /// </summary>
        public void RecycleFolder(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "RecycleFolder";
            SendRequest(callName, contents, true);
        }

        public async Task RecycleFolderAsync(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "RecycleFolder";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Returns the bool reply exactly as SendRequest produces it; no other logic runs on the
        /// client.
        /// </summary>
        public bool CheckFolderForChildren(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "CheckFolderForChildren";
            return SendRequest<bool>(callName, contents, true);
        }

        public async Task<bool> CheckFolderForChildrenAsync(Principal p, Guid folderId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folderId", folderId);
            var callName = "CheckFolderForChildren";
            return await SendRequestAsync<bool>(callName, contents, true);
        }

        /// <summary>
        /// Restores from a full DTO under "folder", whereas RestoreFolders takes bare ids. The two
        /// are distinct remote calls.
        /// </summary>
        public void RestoreFolder(Principal p, DocumentFolderDto folder)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            var callName = "RestoreFolder";
            SendRequest(callName, contents, true);
        }

        public async Task RestoreFolderAsync(Principal p, DocumentFolderDto folder)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "folder", folder);
            var callName = "RestoreFolder";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// The plural restore methods use the key "guids" for their id list, while RecycleDocuments
        /// uses "documentIds"; the keys are not interchangeable between the calls.
        /// </summary>
        public void RestoreFolders(Principal p, List<Guid> guids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "guids", guids);
            var callName = "RestoreFolders";
            SendRequest(callName, contents, true);
        }

        public async Task RestoreFoldersAsync(Principal p, List<Guid> guids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "guids", guids);
            var callName = "RestoreFolders";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Document counterpart of RestoreFolder: two entries, p and the full DTO under "document".
        /// </summary>
        public void RestoreDocument(Principal p, DocumentDto document)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            var callName = "RestoreDocument";
            SendRequest(callName, contents, true);
        }

        public async Task RestoreDocumentAsync(Principal p, DocumentDto document)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            var callName = "RestoreDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Sends the id list as one "guids" entry under the call name RestoreDocuments; an empty
        /// list is not checked here.
        /// </summary>
        public void RestoreDocuments(Principal p, List<Guid> guids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "guids", guids);
            var callName = "RestoreDocuments";
            SendRequest(callName, contents, true);
        }

        public async Task RestoreDocumentsAsync(Principal p, List<Guid> guids)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "guids", guids);
            var callName = "RestoreDocuments";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Like AddDocument minus skipSafetyDocsSync: three entries, p, document and fileStream.
        /// The stream is appended but not rewound or disposed here.
        /// </summary>
        public void ReplaceDocument(Principal p, DocumentDto document, Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            AppendStream(contents, "fileStream", fileStream);
            var callName = "ReplaceDocument";
            SendRequest(callName, contents, true);
        }

        public async Task ReplaceDocumentAsync(Principal p, DocumentDto document, Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "document", document);
            AppendStream(contents, "fileStream", fileStream);
            var callName = "ReplaceDocument";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Takes only the principal and returns a List&lt;RecycledDocumentDto&gt;, a type distinct
        /// from the DocumentDto lists the other reads return.
        /// </summary>
        public List<RecycledDocumentDto> GetRecycleBin(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetRecycleBin";
            return SendRequest<List<RecycledDocumentDto>>(callName, contents, true);
        }

        public async Task<List<RecycledDocumentDto>> GetRecycleBinAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var callName = "GetRecycleBin";
            return await SendRequestAsync<List<RecycledDocumentDto>>(callName, contents, true);
        }

        /// <summary>
        /// All move details travel in one MoveDocumentFoldersDto under "moveFolders"; the client
        /// adds no per-folder entries.
        /// </summary>
        public void MoveFolders(Principal p, MoveDocumentFoldersDto moveFolders)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "moveFolders", moveFolders);
            var callName = "MoveFolders";
            SendRequest(callName, contents, true);
        }

        public async Task MoveFoldersAsync(Principal p, MoveDocumentFoldersDto moveFolders)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "moveFolders", moveFolders);
            var callName = "MoveFolders";
            await SendRequestAsync(callName, contents, true);
        }

        /// <summary>
        /// Document counterpart of MoveFolders: one MoveDocumentsDto under "moveDocuments" plus the
        /// principal.
        /// </summary>
        public void MoveDocuments(Principal p, MoveDocumentsDto moveDocuments)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "moveDocuments", moveDocuments);
            var callName = "MoveDocuments";
            SendRequest(callName, contents, true);
        }

        /// <summary>
        /// Async form of MoveDocuments with the same keys and call name. Any failure surfaces only
        /// when the returned Task is awaited.
        /// </summary>
        public async Task MoveDocumentsAsync(Principal p, MoveDocumentsDto moveDocuments)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "moveDocuments", moveDocuments);
            var callName = "MoveDocuments";
            await SendRequestAsync(callName, contents, true);
        }
    }
}
