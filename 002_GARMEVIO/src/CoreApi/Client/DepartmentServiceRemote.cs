/*
 * Reads and writes departments through a remote service. GetDepartments sends the principal and an
 * id array and returns a list of DepartmentDto. Update sends a whole DataSet through AppendDataSet
 * with no principal, and Save and SaveList send one DepartmentDto or a list of them. Every
 * operation has a blocking and an Async form with the same contents, and all of them pass
 * UseToken: true. Save and SaveList put the principal under the key "principal", while
 * GetDepartments uses "p", so the keys are not interchangeable between operations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DepartmentServiceRemote : ApiClientBase, IDepartmentService
    {
        public DepartmentServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DepartmentService";
        }

        public System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto> GetDepartments(GARMEVIO.Users.Client.Principal p, System.Guid[] ids)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            // The whole array travels as a single "ids" entry rather than one key per id.
            AppendContent<System.Guid[]>(contents, "ids", ids);
            string url = "GetDepartments";

            return SendRequest<System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto>>(url, contents, UseToken: true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto>> GetDepartmentsAsync(GARMEVIO.Users.Client.Principal p, System.Guid[] ids)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.Guid[]>(contents, "ids", ids);
            string url = "GetDepartments";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto>>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Update takes no Principal; the DataSet is its only argument, though it still passes
        /// UseToken: true.
        /// </summary>
        public void Update(System.Data.DataSet ds)
        {
            Dictionary<string, string> contents = GetContents();
            // A DataSet goes through AppendDataSet rather than AppendContent<T>, so it gets the
            // base class's separate DataSet step when it is added to the contents.
            AppendDataSet(contents, "ds", ds);
            string url = "Update";

            SendRequest(url, contents, UseToken: true);
        }

        /// <summary>
        /// Async twin of Update with the same single "ds" entry and the same operation name.
        /// </summary>
        public async Task UpdateAsync(System.Data.DataSet ds)
        {
            Dictionary<string, string> contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string url = "Update";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        public void Save(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Lists.Contracts.DepartmentDto department)
        {
            Dictionary<string, string> contents = GetContents();
            // The key here is "principal", matching this method's parameter name, not the "p" used
            // by GetDepartments; changing it to "p" would change what the receiver gets.
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<GARMEVIO.Lists.Contracts.DepartmentDto>(contents, "department", department);
            string url = "Save";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task SaveAsync(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Lists.Contracts.DepartmentDto department)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<GARMEVIO.Lists.Contracts.DepartmentDto>(contents, "department", department);
            string url = "Save";

            await SendRequestAsync(url, contents, UseToken: true);
        }

        /// <summary>
        /// Sends the whole list as one "departments" entry in a single request, instead of one Save
        /// call per department.
        /// </summary>
        public void SaveList(GARMEVIO.Users.Client.Principal principal, System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto> departments)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto>>(contents, "departments", departments);
            string url = "SaveList";

            SendRequest(url, contents, UseToken: true);
        }

        public async Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto> departments)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
            AppendContent<System.Collections.Generic.List<GARMEVIO.Lists.Contracts.DepartmentDto>>(contents, "departments", departments);
            string url = "SaveList";

            await SendRequestAsync(url, contents, UseToken: true);
        }
    }
}
