/*
 * Fetches the OrgCloudRedirect list for a principal from CloudRedirectService. The principal is
 * the single entry appended to the content, and the generic SendRequest or SendRequestAsync
 * returns the reply as List<OrgCloudRedirect>.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using System.Collections.Generic;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
	public class CloudRedirectServiceRemote : ApiClientBase, ICloudRedirectService
	{
    #region constructor
    public CloudRedirectServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
    {
      ServiceName = "CloudRedirectService";
    }
    #endregion

    #region GetOrgCloudRedirects
    public List<OrgCloudRedirect> GetOrgCloudRedirects(Principal principal)
    {
      var content = GetContents();
      this.AppendContent<Principal>(content, nameof(principal), principal);
      string methodName = "GetOrgCloudRedirects";
      // The type argument decides what SendRequest hands back; it has to agree with the
      // interface's return type or the class will not compile.
      return this.SendRequest<List<OrgCloudRedirect>>(methodName, content);
    }
    public async Task<List<OrgCloudRedirect>> GetOrgCloudRedirectsAsync(Principal principal)
    {
      var content = GetContents();
      this.AppendContent<Principal>(content, nameof(principal), principal);
      string methodName = "GetOrgCloudRedirects";
      return await this.SendRequestAsync<List<OrgCloudRedirect>>(methodName, content);
    }
    #endregion
	}
}
