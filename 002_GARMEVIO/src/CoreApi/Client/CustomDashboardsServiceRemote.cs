/*
 * Forwards the dashboard, page-assignment and dashboard-job operations of ICustomDashboardsService
 * through ApiClientBase. Each method gets a fresh content holder from GetContents and appends its
 * arguments under keys that repeat the parameter names. It then sends the content with SendRequest
 * or SendRequestAsync under a remote method name equal to the synchronous method's name. Apart
 * from ServiceName, set in the constructor, the class keeps no state. Every operation comes as a
 * sync/async pair that must carry identical keys and method names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CustomDashboards.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CustomDashboardsServiceRemote : ApiClientBase, ICustomDashboardsService
    {
        /// <summary>
        /// ServiceName is fixed here as "CustomDashboardsService" after the base constructor
        /// receives the url and token.
        /// </summary>
        public CustomDashboardsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CustomDashboardsService";
        }

        #region ICustomDashoardsService Members

        /// <summary>
        /// Sends the whole dashboard object under "dashboard" and the principal under "p". Nothing
        /// comes back, so the caller gets no id or copy of what was stored.
        /// </summary>
        public void Save(Principal p, CustomDashboardDto dashboard)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboard", dashboard);
            var methodName = "Save";
            SendRequest(methodName, content);
        }

        /// <summary>
        /// This async twin of Save uses the same remote method name, "Save".
        /// </summary>
        public async Task SaveAsync(Principal p, CustomDashboardDto dashboard)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboard", dashboard);
            var methodName = "Save";
           await SendRequestAsync(methodName, content);
        }
        /// <summary>
        /// Looks up one dashboard by id. The Guid goes out as "dashboardId", and the result is
        /// typed as CustomDashboardViewDto.
        /// </summary>
        public CustomDashboardViewDto GetCustomDashboard(Principal p, Guid dashboardId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardId", dashboardId);
            var methodName = "GetCustomDashboard";
            return SendRequest<CustomDashboardViewDto>(methodName, content);
        }

        public async Task<CustomDashboardViewDto> GetCustomDashboardAsync(Principal p, Guid dashboardId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardId", dashboardId);
            var methodName = "GetCustomDashboard";
            return await SendRequestAsync<CustomDashboardViewDto>(methodName, content);
        }

        /// <summary>
        /// Only the principal is sent, with no filter or paging values, so the returned list
        /// depends on "p" alone.
        /// </summary>
        public List<CustomDashboardViewDto> GetAllCustomDashboards(Principal p)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            var methodName = "GetAllCustomDashboards";
            return SendRequest<List<CustomDashboardViewDto>>(methodName, content);
        }

        public async Task<List<CustomDashboardViewDto>> GetAllCustomDashboardsAsync(Principal p)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            var methodName = "GetAllCustomDashboards";
            return await SendRequestAsync<List<CustomDashboardViewDto>>(methodName, content);
        }
        
        /// <summary>
        /// Sends the same two keys as GetCustomDashboard but under "DeleteCustomDashboard". The
        /// method name string is all that distinguishes reading a dashboard from deleting it.
        /// </summary>
        public void DeleteCustomDashboard(Principal p, Guid dashboardId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardId", dashboardId);
            var methodName = "DeleteCustomDashboard";
            SendRequest(methodName, content);
        }

        public async Task DeleteCustomDashboardAsync(Principal p, Guid dashboardId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardId", dashboardId);
            var methodName = "DeleteCustomDashboard";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Nothing is appended, and the content from GetContents is passed as it is, since
        /// SendRequest takes a content argument on every call.
        /// </summary>
        public List<CustomDashboardChartTypesDto> GetCustomDashboardChartTypes()
        {
            var content = GetContents();
            var methodName = "GetCustomDashboardChartTypes";
            return SendRequest <List<CustomDashboardChartTypesDto>>(methodName, content);
        }

        public async Task<List<CustomDashboardChartTypesDto>> GetCustomDashboardChartTypesAsync()
        {
            var content = GetContents();
            var methodName = "GetCustomDashboardChartTypes";
            return await SendRequestAsync<List<CustomDashboardChartTypesDto>>(methodName, content);
        }
        
        /// <summary>
        /// Has the same shape as GetCustomDashboardChartTypes: no principal or other arguments are
        /// sent, only the method name.
        /// </summary>
        public List<CustomDashboardPagesDto> GetCustomDashboardPages()
        {
            var content = GetContents();
            var methodName = "GetCustomDashboardPages";
            return SendRequest <List<CustomDashboardPagesDto>>(methodName, content);
        }

        public async Task<List<CustomDashboardPagesDto>> GetCustomDashboardPagesAsync()
        {
            var content = GetContents();
            var methodName = "GetCustomDashboardPages";
            return await SendRequestAsync<List<CustomDashboardPagesDto>>(methodName, content);
        }
        
        /// <summary>
        /// The "dashboard" key carries a whole list of page cross-reference entries, so several
        /// assignments travel in one request.
        /// </summary>
        public void AssignCustomDashboardToPage(Principal p, List<CustomDashboardPageXrefDto> dashboard)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboard", dashboard);
            var methodName = "AssignCustomDashboardToPage";
            SendRequest(methodName, content);
        }

        public async Task AssignCustomDashboardToPageAsync(Principal p, List<CustomDashboardPageXrefDto> dashboard)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboard", dashboard);
            var methodName = "AssignCustomDashboardToPage";
            await SendRequestAsync(methodName, content);
        }
      
        /// <summary>
        /// Returns entries of the same element type that AssignCustomDashboardToPage sends, so a
        /// list read here can be edited and sent back there.
        /// </summary>
        public List<CustomDashboardPageXrefDto> GetAssignedDashboardXref(Principal p)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            var methodName = "GetAssignedDashboardXref";
            return SendRequest<List<CustomDashboardPageXrefDto>>(methodName, content);
        }

        public async Task<List<CustomDashboardPageXrefDto>> GetAssignedDashboardXrefAsync(Principal p)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            var methodName = "GetAssignedDashboardXref";
            return await SendRequestAsync<List<CustomDashboardPageXrefDto>>(methodName, content);
        }

        /// <summary>
        /// The dashboard to copy travels under "customDashboardDto", a different key from the
        /// "dashboard" key that Save uses for the same type.
        /// </summary>
        public void CopyDashboard(Principal p, CustomDashboardDto customDashboardDto)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "customDashboardDto", customDashboardDto);
            var methodName = "CopyDashboard";
            SendRequest(methodName, content);
        }

        public async Task CopyDashboardAsync(Principal p, CustomDashboardDto customDashboardDto)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "customDashboardDto", customDashboardDto);
            var methodName = "CopyDashboard";
            await SendRequestAsync(methodName, content);
        }
        
        /// <summary>
        /// Job settings go under "dashboardJobs", and GetDashboardJob reads them back as a list of
        /// the same DTO type.
        /// </summary>
        public void SaveDashboardJobs(Principal p, DashboardJobsDto dashboardJobs)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardJobs", dashboardJobs);
            var methodName = "SaveDashboardJobs";
            SendRequest(methodName, content);
        }

        public async Task SaveDashboardJobsAsync(Principal p, DashboardJobsDto dashboardJobs)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashboardJobs", dashboardJobs);
            var methodName = "SaveDashboardJobs";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Both ids are plain, non-nullable Guids, so a value is always sent for each. The key
        /// "dashbordElementId" repeats the parameter's spelling exactly, and editing it changes the
        /// request.
        /// </summary>
        public List<DashboardJobsDto> GetDashboardJob(Principal p, Guid dashbordElementId, Guid entityId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashbordElementId", dashbordElementId);
            AppendContent(content, "entityId", entityId);
            var methodName = "GetDashboardJob";
            return SendRequest<List<DashboardJobsDto>>(methodName, content);
        }

        /// <summary>
        /// This async twin sends the same three keys in the same order under the same method name.
        /// </summary>
        public async Task<List<DashboardJobsDto>> GetDashboardJobAsync(Principal p, Guid dashbordElementId, Guid entityId)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "dashbordElementId", dashbordElementId);
            AppendContent(content, "entityId", entityId);          
            var methodName = "GetDashboardJob";
            return await SendRequestAsync<List<DashboardJobsDto>>(methodName, content);
        }

        #endregion
    }
}
