/*
 * Implements IOrgWorkforceOrgsService through the inherited request helpers. It can look up one
 * workforce org by its Guid or fetch the full list. Neither lookup carries a Principal, and every
 * request in this class passes false as an extra third argument to SendRequest or
 * SendRequestAsync. Each lookup has a synchronous and an awaited form sending the same method-name
 * string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class OrgWorkforceOrgsServiceRemote: ApiClientBase, IOrgWorkforceOrgsService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public OrgWorkforceOrgsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is assigned after the base constructor has run, and no method in this class
            // changes it.
            ServiceName = "OrgWorkforceOrgsService";
        }

        #region IOrgWorkforceOrgsService

        //----------------------------------------------------------------------
        public OrgWorkforceOrgDto GetOrgWorkforceOrgByWorkforceOrgId(Guid workforceOrgId)
        {
            var methodName = nameof(GetOrgWorkforceOrgByWorkforceOrgId);
            var contents = GetContents();

            // Only "workforceOrgId" is appended, and no Principal is sent.
            AppendContent(contents, nameof(workforceOrgId), workforceOrgId);

            // This passes false as a third argument, as every request in this class does.
            var result = SendRequest<OrgWorkforceOrgDto>(methodName, contents, false);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<OrgWorkforceOrgDto> GetOrgWorkforceOrgByWorkforceOrgIdAsync(Guid workforceOrgId)
        {
            var methodName = nameof(GetOrgWorkforceOrgByWorkforceOrgId);
            var contents = GetContents();

            AppendContent(contents, nameof(workforceOrgId), workforceOrgId);

            // The synchronous method's name and the same false argument are used, so both variants
            // send identical requests.
            var result = await SendRequestAsync<OrgWorkforceOrgDto>(methodName, contents, false);
            return result;
        }

        //----------------------------------------------------------------------
        public List<OrgWorkforceOrgDto> GetAll()
        {
            var methodName = nameof(GetAll);
            // GetAll appends nothing, so the contents from GetContents are sent without any
            // parameters added.
            var contents = GetContents();

            // The reply is read as a List<OrgWorkforceOrgDto>, which the caller can modify
            // directly.
            var result = SendRequest<List<OrgWorkforceOrgDto>>(methodName, contents, false);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<List<OrgWorkforceOrgDto>> GetAllAsync()
        {
            var methodName = nameof(GetAll);
            var contents = GetContents();

            // The synchronous method's name is used, so both variants send "GetAll" with empty
            // contents.
            var result = await SendRequestAsync<List<OrgWorkforceOrgDto>>(methodName, contents, false);
            return result;
        }

        #endregion
    }
}
