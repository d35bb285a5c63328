/*
 * Implements IEmployeeTypesService as a remote client for employee type records, forwarding each
 * call through ApiClientBase with the flag true. Get and Save pass typed values through
 * AppendContent. Update instead passes a System.Data.DataSet through AppendDataSet. Each operation
 * has a synchronous and an asynchronous form that build the same contents.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;

using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class EmployeeTypesServiceRemote : ApiClientBase, IEmployeeTypesService
    {
        public EmployeeTypesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EmployeeTypesService";
        }

        /// <summary>
        /// The ids array is added as one Guid[] value under "ids", not as one entry per id. The
        /// result is deserialized as List&lt;EmployeeTypeDto&gt;.
        /// </summary>
        public List<EmployeeTypeDto> Get(Principal p, Guid[] ids)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid[]>(contents, "ids", ids);
            string method = "Get";
            return this.SendRequest<List<EmployeeTypeDto>>(method, contents, true);
        }

        public async Task<List<EmployeeTypeDto>> GetAsync(Principal p, Guid[] ids)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<Guid[]>(contents, "ids", ids);
            string method = "Get";
            return await this.SendRequestAsync<List<EmployeeTypeDto>>(method, contents, true);
        }

        /// <summary>
        /// The principal goes under the key "principal", unlike the "p" that Get and Update use in
        /// this class. A single EmployeeTypeDto is sent whole under "employeeType".
        /// </summary>
        public void Save(Principal principal, EmployeeTypeDto employeeType)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "principal", principal);
            this.AppendContent<EmployeeTypeDto>(contents, "employeeType", employeeType);
            string method = "Save";
            SendRequest(method, contents, true);
        }

        public async Task SaveAsync(Principal principal, EmployeeTypeDto employeeType)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "principal", principal);
            this.AppendContent<EmployeeTypeDto>(contents, "employeeType", employeeType);
            string method = "Save";
            await SendRequestAsync(method, contents, true);
        }

        /// <summary>
        /// The DataSet goes through AppendDataSet rather than the generic AppendContent.
        /// UpdateAsync does the same, so both versions serialize it the same way.
        /// </summary>
        public void Update(Principal p, DataSet ds)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            string method = "Update";
            SendRequest(method, contents, true);
        }

        public async Task UpdateAsync(Principal p, DataSet ds)
        {
            Dictionary<string, string> contents = GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            string method = "Update";
            await SendRequestAsync(method, contents, true);
        }
    }
}
