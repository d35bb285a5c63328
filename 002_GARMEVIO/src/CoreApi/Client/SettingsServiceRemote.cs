/*
 * Forwards one read call, GetOrgIntegrations, to the remote SettingsService. It sends the
 * principal under the key "p" and reads back a list of IntegrationDto. Sync and async versions
 * build the same request, both with the flag set to true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Integration.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class SettingsServiceRemote : ApiClientBase, ISettingsService
    {
        public SettingsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            this.ServiceName = "SettingsService";
        }


        	/// <summary>
        	/// The list type is the only result. Nothing else is sent besides the principal.
        	/// </summary>
        	public List<IntegrationDto> GetOrgIntegrations(GARMEVIO.Users.Client.Principal p)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "GetOrgIntegrations";
				return SendRequest<List<IntegrationDto>>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<List<IntegrationDto>> GetOrgIntegrationsAsync(GARMEVIO.Users.Client.Principal p)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "GetOrgIntegrations";
				return await SendRequestAsync<List<IntegrationDto>>(method, contents, true);
			}
        	}
}
