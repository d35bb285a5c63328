/*
 * Declares attachment handling keyed by record and attachment ids. It can list a record's
 * AttachmentDto metadata, open one attachment's content as a Stream, and copy a record's
 * attachments to another record. It can also delete, add with a file stream, and update metadata.
 * Copy returns a bool, while BeginCopy and BeginDelete return nothing. One Delete overload works
 * from an orgId and DTOs instead of a Principal and ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Files.Contracts
{
    public interface IAttachmentsService
    {
        #region Attachments DTO

        List<AttachmentDto> Get(Principal p, Guid recordId);

        Task<List<AttachmentDto>> GetAsync(Principal p, Guid recordId);

        #endregion

        #region Attachment Streams

        Stream GetStream(Principal p, Guid attachmentId);

        Task<Stream> GetStreamAsync(Principal p, Guid attachmentId);

        #endregion

        #region Attachment Copy

        bool Copy(Principal p, Guid fromRecordId, Guid toRecordId);

        Task<bool> CopyAsync(Principal p, Guid fromRecordId, Guid toRecordId);

        void BeginCopy(Principal p, Guid fromRecordId, Guid toRecordId);

        Task BeginCopyAsync(Principal p, Guid fromRecordId, Guid toRecordId);

        #endregion

        #region Attachment Delete

        void Delete(string orgId, List<AttachmentDto> attachments);

        Task DeleteAsync(string orgId, List<AttachmentDto> attachments);

        /// <summary>
        /// Takes a HashSet, so the same attachment id cannot appear twice in one call.
        /// </summary>
        void Delete(Principal p, HashSet<Guid> attachmentIds);

        Task DeleteAsync(Principal p, HashSet<Guid> attachmentIds);

        void BeginDelete(Principal p, Guid recordId);

        Task BeginDeleteAsync(Principal p, Guid recordId);

        #endregion

        #region Attachment Management

        /// <summary>
        /// Metadata and content are passed as two arguments: the AttachmentDto and the file Stream.
        /// </summary>
        void Add(Principal p, AttachmentDto attachment, Stream fileStream);

        Task AddAsync(Principal p, AttachmentDto attachment, Stream fileStream);

        void Update(Principal p, List<AttachmentDto> attachments);

        Task UpdateAsync(Principal p, List<AttachmentDto> attachments);

        #endregion
    }
}
