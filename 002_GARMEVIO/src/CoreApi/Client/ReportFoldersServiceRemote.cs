/*
 * Sends report folder operations for a user to a remote service rather than doing the work
 * locally. Every method gets a fresh content object from GetContents and adds each argument under
 * a string key equal to the parameter's name. It then passes that content, an operation name and
 * the flag true to a send helper from ApiClientBase. Each synchronous and Async pair builds
 * identical content for the same operation name and differs only in which send helper it calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ReportFoldersServiceRemote : ApiClientBase, IReportFoldersService
    {
        /// <summary>
        /// ServiceName is set in the constructor, so it is already assigned before any request
        /// method below can run.
        /// </summary>
        public ReportFoldersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "ReportFoldersService";
        }

        public IEnumerable<ReportFolderDto> GetAllFoldersByUser(Principal p)
        {
            var content = this.GetContents();
            // The key string travels with the value, so it is part of what the receiving side
            // sees: renaming the C# parameter leaves the request unchanged, but editing this
            // string changes it.
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetAllFoldersByUser";
            // The type argument fixes the type the reply is returned as, here a sequence of
            // ReportFolderDto, so the caller gets typed folders rather than raw content.
            return this.SendRequest<IEnumerable<ReportFolderDto>>(requestUri, content, true);
        }

        public async Task<IEnumerable<ReportFolderDto>> GetAllFoldersByUserAsync(Principal p)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetAllFoldersByUser";
            return await this.SendRequestAsync<IEnumerable<ReportFolderDto>>(requestUri, content, true);
        }

        /// <summary>
        /// Same shape as GetAllFoldersByUser but names a different operation and expects
        /// FolderViewDto items, so the two calls must not be swapped when changing callers.
        /// </summary>
        public IEnumerable<FolderViewDto> GetFoldersByUser(Principal p)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetFoldersByUser";
            return this.SendRequest<IEnumerable<FolderViewDto>>(requestUri, content, true);
        }

        public async Task<IEnumerable<FolderViewDto>> GetFoldersByUserAsync(Principal p)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetFoldersByUser";
            return await this.SendRequestAsync<IEnumerable<FolderViewDto>>(requestUri, content, true);
        }

        /// <summary>
        /// Save sends only a folder name, while Update sends a whole ReportFolderDto; neither
        /// returns a value, so both use the non-generic send helper.
        /// </summary>
        public void Save(Principal p, string reportFolderName)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "reportFolderName", reportFolderName);
            
            string requestUri = "Save";
            this.SendRequest(requestUri, content, true);
        }

        public async Task SaveAsync(Principal p, string reportFolderName)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "reportFolderName", reportFolderName);
            
            string requestUri = "Save";
            // The task is awaited rather than returned directly, so the call completes only after
            // the send helper's task completes.
            await this.SendRequestAsync(requestUri, content, true);
        }

        public void Update(Principal p, ReportFolderDto reportFolderDto)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "reportFolderDto", reportFolderDto);
            
            string requestUri = "Update";
            this.SendRequest(requestUri, content, true);
        }

        public async Task UpdateAsync(Principal p, ReportFolderDto reportFolderDto)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "reportFolderDto", reportFolderDto);
            
            string requestUri = "Update";
            await this.SendRequestAsync(requestUri, content, true);
        }
    }
}
