/*
 * Implements IOrgAccountsService through the inherited request helpers. An org account can be
 * looked up by an integer account id, which sends no Principal and passes an extra false argument
 * to SendRequest. It can also be looked up from a Principal with the two-argument call. Each
 * lookup has a synchronous and an awaited form that send the same method-name string.
 */
using System;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Orgs.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class OrgAccountsServiceRemote: ApiClientBase, IOrgAccountsService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public OrgAccountsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is assigned after the base constructor has run, and no method in this class
            // changes it.
            ServiceName = "OrgAccountsService";
        }

        #region IOrgAccountsService

        //----------------------------------------------------------------------
        public OrgAccountDto GetOrgAccountByAccountId(int accountId)
        {
            var methodName = nameof(GetOrgAccountByAccountId);
            var contents = GetContents();

            // Only "accountId" is appended; unlike GetOrgAccount, no Principal is included.
            AppendContent(contents, nameof(accountId), accountId);

            // The third argument false is passed only by the by-id lookups in this class, not by
            // GetOrgAccount.
            var result = SendRequest<OrgAccountDto>(methodName, contents, false);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<OrgAccountDto> GetOrgAccountByAccountIdAsync(int accountId)
        {
            var methodName = nameof(GetOrgAccountByAccountId);
            var contents = GetContents();

            AppendContent(contents, nameof(accountId), accountId);

            // The synchronous method's name and the same false argument are used, so both variants
            // send identical requests.
            var result = await SendRequestAsync<OrgAccountDto>(methodName, contents, false);
            return result;
        }

        //----------------------------------------------------------------------
        public OrgAccountDto GetOrgAccount(Principal p)
        {
            var methodName = nameof(GetOrgAccount);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            // This is called with two arguments, so whatever SendRequest uses when that third
            // argument is omitted applies here.
            var result = SendRequest<OrgAccountDto>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<OrgAccountDto> GetOrgAccountAsync(Principal p)
        {
            var methodName = nameof(GetOrgAccount);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);

            var result = await SendRequestAsync<OrgAccountDto>(methodName, contents);
            return result;
        }

        #endregion
    }
}
