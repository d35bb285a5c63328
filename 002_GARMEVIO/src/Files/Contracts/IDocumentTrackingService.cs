/*
 * Declares read-only history lookups that return revision lists for one document or one folder,
 * each identified by Guid and requested for a Principal, in blocking and Task-returning forms.
 */
namespace GARMEVIO.Files.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IDocumentTrackingService
    {
        List<DocumentRevisionDto> GetDocumentHistory(GARMEVIO.Users.Client.Principal p, Guid documentId);

        Task<List<DocumentRevisionDto>> GetDocumentHistoryAsync(GARMEVIO.Users.Client.Principal p, Guid documentId);

        List<DocumentFolderRevisionDto> GetFolderHistory(GARMEVIO.Users.Client.Principal p, Guid folderId);

        Task<List<DocumentFolderRevisionDto>> GetFolderHistoryAsync(GARMEVIO.Users.Client.Principal p, Guid folderId);
    }
}
