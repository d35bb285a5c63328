/*
 * Declares the contract for managing documents and folders: adding, reading, updating, copying,
 * moving, recycling and restoring them, and listing and searching org folders and documents. Every
 * operation takes a Principal first. Each one is declared twice, as a blocking method and as an
 * Async twin returning a Task of the same result, so implementations must keep each pair's
 * behaviour aligned. File content moves as a Stream in both directions. Metadata moves as
 * DocumentDto and DocumentFolderDto objects keyed by Guid.
 */
namespace GARMEVIO.Files.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IDocumentCentralService
    {
        /// <summary>
        /// The Stream carries the file bytes next to the DocumentDto metadata, and the
        /// skipSafetyDocsSync flag is handed to the implementation as given. This signature does
        /// not fix who disposes the stream, so callers and implementations must agree on it.
        /// </summary>
        void AddDocument(GARMEVIO.Users.Client.Principal p, DocumentDto document, Stream fileStream, bool skipSafetyDocsSync);

        Task AddDocumentAsync(GARMEVIO.Users.Client.Principal p, DocumentDto document, Stream fileStream, bool skipSafetyDocsSync);

        DocumentDto GetDocumentDetails(GARMEVIO.Users.Client.Principal p, Guid documentId);

        Task<DocumentDto> GetDocumentDetailsAsync(GARMEVIO.Users.Client.Principal p, Guid documentId);

        DocumentFolderDto GetFolderDetails(GARMEVIO.Users.Client.Principal p, Guid folderId);

        Task<DocumentFolderDto> GetFolderDetailsAsync(GARMEVIO.Users.Client.Principal p, Guid folderId);

        List<DocumentDto> GetDocumentsDetailsByFolderId(GARMEVIO.Users.Client.Principal p, Guid folderId);

        Task<List<DocumentDto>> GetDocumentsDetailsByFolderIdAsync(GARMEVIO.Users.Client.Principal p, Guid folderId);

        void UpdateDocument(GARMEVIO.Users.Client.Principal p, DocumentDto document);

        Task UpdateDocumentAsync(GARMEVIO.Users.Client.Principal p, DocumentDto document);

        /// <summary>
        /// Takes several ids in one call, whereas RecycleDocument below takes a single Guid.
        /// </summary>
        void RecycleDocuments(GARMEVIO.Users.Client.Principal p, List<Guid> documentIds);

        Task RecycleDocumentsAsync(GARMEVIO.Users.Client.Principal p, List<Guid> documentIds);

        void RecycleDocument(GARMEVIO.Users.Client.Principal p, Guid documentId);

        Task RecycleDocumentAsync(GARMEVIO.Users.Client.Principal p, Guid documentId);

        /// <summary>
        /// Returns the file content as a Stream, the read-side counterpart of the Stream passed to
        /// AddDocument and ReplaceDocument.
        /// </summary>
        Stream GetDocument(GARMEVIO.Users.Client.Principal p, Guid documentId);

        Task<Stream> GetDocumentAsync(GARMEVIO.Users.Client.Principal p, Guid documentId);

        /// <summary>
        /// The source is addressed only by fromDocumentId, while the destination is described by a
        /// full DocumentDto.
        /// </summary>
        void CopyDocument(GARMEVIO.Users.Client.Principal p, Guid fromDocumentId, DocumentDto toDocument);

        Task CopyDocumentAsync(GARMEVIO.Users.Client.Principal p, Guid fromDocumentId, DocumentDto toDocument);

        /// <summary>
        /// Takes the same skipSafetyDocsSync switch as AddDocument, so folder and document creation
        /// expose the same flag.
        /// </summary>
        void AddFolder(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder, bool skipSafetyDocsSync);

        Task AddFolderAsync(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder, bool skipSafetyDocsSync);

        void UpdateFolder(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder);

        Task UpdateFolderAsync(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder);

        /// <summary>
        /// Returns only the root folder's Guid, and a caller needing its details passes that id to
        /// GetFolderDetails.
        /// </summary>
        Guid GetOrgRootFolderId(GARMEVIO.Users.Client.Principal p);

        Task<Guid> GetOrgRootFolderIdAsync(GARMEVIO.Users.Client.Principal p);

        List<DocumentFolderDto> GetOrgFolders(GARMEVIO.Users.Client.Principal p);

        Task<List<DocumentFolderDto>> GetOrgFoldersAsync(GARMEVIO.Users.Client.Principal p);

        List<DocumentFolderDto> SearchOrgFolders(GARMEVIO.Users.Client.Principal p, DocumentSearchParamsDto searchParams);

        Task<List<DocumentFolderDto>> SearchOrgFoldersAsync(GARMEVIO.Users.Client.Principal p, DocumentSearchParamsDto searchParams);

        List<DocumentDto> SearchOrgDocuments(GARMEVIO.Users.Client.Principal p, DocumentSearchParamsDto searchParams);

        Task<List<DocumentDto>> SearchOrgDocumentsAsync(GARMEVIO.Users.Client.Principal p, DocumentSearchParamsDto searchParams);

        void RecycleFolder(GARMEVIO.Users.Client.Principal p, Guid folderId);

        Task RecycleFolderAsync(GARMEVIO.Users.Client.Principal p, Guid folderId);

        /// <summary>
        /// Returns a bool instead of the children themselves, for callers that only need to know
        /// whether the folder has any.
        /// </summary>
        bool CheckFolderForChildren(GARMEVIO.Users.Client.Principal p, Guid folderId);

        Task<bool> CheckFolderForChildrenAsync(GARMEVIO.Users.Client.Principal p, Guid folderId);

        /// <summary>
        /// Restores from a DocumentFolderDto, whereas RestoreFolders below takes a list of Guids,
        /// so single and batch restore address folders differently.
        /// </summary>
        void RestoreFolder(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder);

        Task RestoreFolderAsync(GARMEVIO.Users.Client.Principal p, DocumentFolderDto folder);

        void RestoreFolders(GARMEVIO.Users.Client.Principal p, List<Guid> guids);

        Task RestoreFoldersAsync(GARMEVIO.Users.Client.Principal p, List<Guid> guids);

        /// <summary>
        /// Same split as for folders: the single form takes a DocumentDto and the batch form takes
        /// Guids.
        /// </summary>
        void RestoreDocument(GARMEVIO.Users.Client.Principal p, DocumentDto document);

        Task RestoreDocumentAsync(GARMEVIO.Users.Client.Principal p, DocumentDto document);

        void RestoreDocuments(GARMEVIO.Users.Client.Principal p, List<Guid> guids);

        Task RestoreDocumentsAsync(GARMEVIO.Users.Client.Principal p, List<Guid> guids);

        /// <summary>
        /// Supplies new content as a Stream for an existing DocumentDto, and unlike AddDocument it
        /// has no skipSafetyDocsSync flag.
        /// </summary>
        void ReplaceDocument(GARMEVIO.Users.Client.Principal p, DocumentDto document, Stream fileStream);

        Task ReplaceDocumentAsync(GARMEVIO.Users.Client.Principal p, DocumentDto document, Stream fileStream);

        /// <summary>
        /// Returns RecycledDocumentDto rather than DocumentDto, the listing side of the Restore
        /// methods.
        /// </summary>
        List<RecycledDocumentDto> GetRecycleBin(GARMEVIO.Users.Client.Principal p);

        Task<List<RecycledDocumentDto>> GetRecycleBinAsync(GARMEVIO.Users.Client.Principal p);

        /// <summary>
        /// Moves are described by MoveDocumentFoldersDto and MoveDocumentsDto objects rather than
        /// by plain id lists.
        /// </summary>
        void MoveFolders(GARMEVIO.Users.Client.Principal p, MoveDocumentFoldersDto moveFolders);

        Task MoveFoldersAsync(GARMEVIO.Users.Client.Principal p, MoveDocumentFoldersDto moveFolders);

        void MoveDocuments(GARMEVIO.Users.Client.Principal p, MoveDocumentsDto moveDocuments);

        Task MoveDocumentsAsync(GARMEVIO.Users.Client.Principal p, MoveDocumentsDto moveDocuments);
    }
}
