/*
 * Declares revision history reads for a Principal: a document's revisions as DocumentRevisionDto
 * and a folder's as DocumentFolderRevisionDto, each in blocking and Task-returning forms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Files.Contracts
{
    public interface IDocumentCentralHistoryService
    {
        List<DocumentRevisionDto> GetDocumentHistory(Principal p, Guid documentId);

        Task<List<DocumentRevisionDto>> GetDocumentHistoryAsync(Principal p, Guid documentId);

        List<DocumentFolderRevisionDto> GetFolderHistory(Principal p, Guid folderId);

        Task<List<DocumentFolderRevisionDto>> GetFolderHistoryAsync(Principal p, Guid folderId);
    }
}
