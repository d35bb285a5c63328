using System;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Client proxy for the organisation service.
    /// </summary>
    public class OrgsServiceRemote: ApiClientBase, IOrgsService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public OrgsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Must match the service name the server exposes.
            ServiceName = "OrgsService";
        }

        #region IOrgsService

        //----------------------------------------------------------------------
        public Org FindOrgById(Principal p)
        {
            // Despite its name, the call sends only the principal and no separate id.
            var methodName = nameof(FindOrgById);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = SendRequest<Org>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<Org> FindOrgByIdAsync(Principal p)
        {
            // Same remote operation as FindOrgById.
            var methodName = nameof(FindOrgById);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<Org>(methodName, contents);
            return result;
        }

        #endregion
    }
}
