/*
 * Forwards dashboard-folder operations to a remote service by packing each argument into a
 * string-keyed dictionary and handing it to the base class's request methods. Each operation comes
 * as a blocking method and an Async twin. The twins build the same contents and use the same
 * operation name, and differ only in calling SendRequest or SendRequestAsync. The operation name
 * is a string literal equal to the method name without the Async suffix, and every call here
 * passes UseToken: true. The constructor's URL and token go to the base class; this class only
 * sets ServiceName and builds the contents for each call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CustomDashboards.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DashboardFoldersServiceRemote : ApiClientBase, IDashboardFoldersService
    {
        public DashboardFoldersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This runs after the base constructor has finished, so ServiceName holds this value
            // before any request method below is called. It is the only setting this subclass
            // adds.
            ServiceName = "DashboardFoldersService";
        }

        public System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto> GetAllFoldersByUser(GARMEVIO.Users.Client.Principal p)
        {
            // Each call starts from a fresh dictionary from GetContents. Arguments are added under
            // literal keys such as "p", so renaming the C# parameter leaves the payload unchanged,
            // while editing the literal changes it.
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetAllFoldersByUser";

            // SendRequest is generic on the result type, so the same plumbing yields a list of
            // CustomDashboardFolderDto here. GetFoldersByUser asks for
            // CustomDashboardFolderViewDto under a different operation name.
            return SendRequest<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Same contents and operation name as GetAllFoldersByUser; awaiting SendRequestAsync keeps
        /// the caller's thread free while the request is outstanding.
        /// </summary>
        public async Task<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto>> GetAllFoldersByUserAsync(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetAllFoldersByUser";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto>>(url, contents, UseToken: true);
        }

        public System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderViewDto> GetFoldersByUser(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetFoldersByUser";

            return SendRequest<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderViewDto>>(url, contents, UseToken: true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderViewDto>> GetFoldersByUserAsync(GARMEVIO.Users.Client.Principal p)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            string url = "GetFoldersByUser";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderViewDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Uses the non-generic SendRequest, so nothing comes back to the caller. The folder is
        /// given here only by its name string, whereas Update sends a whole
        /// CustomDashboardFolderDto.
        /// </summary>
        public void Save(GARMEVIO.Users.Client.Principal p, System.String customDashboardFolderName)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "customDashboardFolderName", customDashboardFolderName);
            string url = "Save";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task SaveAsync(GARMEVIO.Users.Client.Principal p, System.String customDashboardFolderName)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "customDashboardFolderName", customDashboardFolderName);
            string url = "Save";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// The contents have the same shape as Save's: "p" plus one more entry, here the whole
        /// CustomDashboardFolderDto under "customDashboardFolderDto".
        /// </summary>
        public void Update(GARMEVIO.Users.Client.Principal p, GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto customDashboardFolderDto)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto>(contents, "customDashboardFolderDto", customDashboardFolderDto);
            string url = "Update";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task UpdateAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto customDashboardFolderDto)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<GARMEVIO.CustomDashboards.Contracts.CustomDashboardFolderDto>(contents, "customDashboardFolderDto", customDashboardFolderDto);
            string url = "Update";

            await SendRequestAsync(url, contents, UseToken: true);
        }
    }
}
