using System.Collections.Generic;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using GARMEVIO.Users.Client;
using GARMEVIO.Files.Contracts;
using System;
using System.IO;
namespace GARMEVIO.CoreApi.Client
{
    [GeneratedCodeAttribute("RemoteClientGenerator", "1.0.0.0")]
    public class AttachmentsServiceRemote : ApiClientBase, IAttachmentsService
    {
        public AttachmentsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        {
             ServiceName = "AttachmentsService";
        }
        public List<AttachmentDto> Get(Principal p, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(recordId), recordId);
            var endpoint = "Get";
            return SendRequest<List<AttachmentDto>>(endpoint, contents);
        }
        public async Task<List<AttachmentDto>> GetAsync(Principal p, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(recordId), recordId);
            var endpoint = "Get";
            return await SendRequestAsync<List<AttachmentDto>>(endpoint, contents);
        }
        public Stream GetStream(Principal p, Guid attachmentId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachmentId), attachmentId);
            var endpoint = "GetStream";
            return SendRequestReturnStream(endpoint, contents);
        }
        public async Task<Stream> GetStreamAsync(Principal p, Guid attachmentId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachmentId), attachmentId);
            var endpoint = "GetStream";
            return await SendRequestReturnStreamAsync(endpoint, contents);
        }
        public bool Copy(Principal p, Guid fromRecordId, Guid toRecordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fromRecordId), fromRecordId);
            AppendContent(contents, nameof(toRecordId), toRecordId);
            var endpoint = "Copy";
            return SendRequest<bool>(endpoint, contents);
        }
        public async Task<bool> CopyAsync(Principal p, Guid fromRecordId, Guid toRecordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fromRecordId), fromRecordId);
            AppendContent(contents, nameof(toRecordId), toRecordId);
            var endpoint = "Copy";
            return await SendRequestAsync<bool>(endpoint, contents);
        }
        public void BeginCopy(Principal p, Guid fromRecordId, Guid toRecordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fromRecordId), fromRecordId);
            AppendContent(contents, nameof(toRecordId), toRecordId);
            var endpoint = "BeginCopy";
            SendRequest(endpoint, contents);
        }
        public async Task BeginCopyAsync(Principal p, Guid fromRecordId, Guid toRecordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(fromRecordId), fromRecordId);
            AppendContent(contents, nameof(toRecordId), toRecordId);
            var endpoint = "BeginCopy";
            await SendRequestAsync(endpoint, contents);
        }
        public void Delete(string orgId, List<AttachmentDto> attachments)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(orgId), orgId);
            AppendContent(contents, nameof(attachments), attachments);
            var endpoint = "Delete";
            SendRequest(endpoint, contents);
        }
        public async Task DeleteAsync(string orgId, List<AttachmentDto> attachments)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(orgId), orgId);
            AppendContent(contents, nameof(attachments), attachments);
            var endpoint = "Delete";
            await SendRequestAsync(endpoint, contents);
        }
        public void Delete(Principal p, HashSet<Guid> attachmentIds)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachmentIds), attachmentIds);
            var endpoint = "DeleteByIds";
            SendRequest(endpoint, contents);
        }
        public async Task DeleteAsync(Principal p, HashSet<Guid> attachmentIds)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachmentIds), attachmentIds);
            var endpoint = "DeleteByIds";
            await SendRequestAsync(endpoint, contents);
        }
        public void BeginDelete(Principal p, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(recordId), recordId);
            var endpoint = "BeginDelete";
            SendRequest(endpoint, contents);
        }
        public async Task BeginDeleteAsync(Principal p, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(recordId), recordId);
            var endpoint = "BeginDelete";
            await SendRequestAsync(endpoint, contents);
        }
        public void Add(Principal p, AttachmentDto attachment, Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachment), attachment);
            AppendStream(contents, nameof(fileStream), fileStream);
            var endpoint = "Add";
            SendRequest(endpoint, contents);
        }
        public async Task AddAsync(Principal p, AttachmentDto attachment, Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachment), attachment);
            AppendStream(contents, nameof(fileStream), fileStream);
            var endpoint = "Add";
            await SendRequestAsync(endpoint, contents);
        }
        public void Update(Principal p, List<AttachmentDto> attachments)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachments), attachments);
            var endpoint = "Update";
            SendRequest(endpoint, contents);
        }
        public async Task UpdateAsync(Principal p, List<AttachmentDto> attachments)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(attachments), attachments);
            var endpoint = "Update";
            await SendRequestAsync(endpoint, contents);
        }
    }
}
