/*
 * Forwards login operations (authorization codes, platform tokens and superuser checks) to the
 * remote service named "LoginService", with one request per call. Every method follows the same
 * steps: take the dictionary from GetContents, add each argument under a fixed key with
 * AppendContent, then pass an operation name and that dictionary to SendRequest or
 * SendRequestAsync, always with true as the third argument. Each synchronous method has an
 * asynchronous twin that sends the same keys and operation name, so a change to one must be copied
 * to the other. Methods without a result call the non-generic send as a statement and read nothing
 * back.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Login.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Implements ILoginService by handing its transport to ApiClientBase. The constructor passes
    /// the URL and auth token straight to the base.
    /// </summary>
    public class LoginServiceRemote : ApiClientBase, ILoginService
    {
        public LoginServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This body runs after the base constructor has finished, so ApiClientBase's own
            // constructor runs before ServiceName holds this value.
            ServiceName = @"LoginService";
        }

        public string CreateAuthorizationCode(Principal p, string codeChallenge, string token, string tokenMessage, int expiryMinutes)
        {
            Dictionary<string, string> content = GetContents();
            // The key strings are the names under which each value is sent. Renaming one changes
            // the request even if the parameter name stays the same.
            AppendContent(content, "p", p);
            AppendContent(content, "codeChallenge", codeChallenge);
            AppendContent(content, "token", token);
            AppendContent(content, "tokenMessage", tokenMessage);
            // The expiry is added as an int with no range check here, so a zero or negative value
            // is sent unchanged.
            AppendContent(content, "expiryMinutes", expiryMinutes);
            const string method = "CreateAuthorizationCode";
            // The string the remote call yields is returned to the caller as is, with nothing else
            // done to it here.
            return SendRequest<string>(method, content, true);
        }

        public async Task<string> CreateAuthorizationCodeAsync(Principal p, string codeChallenge, string token, string tokenMessage, int expiryMinutes)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "codeChallenge", codeChallenge);
            AppendContent(content, "token", token);
            AppendContent(content, "tokenMessage", tokenMessage);
            AppendContent(content, "expiryMinutes", expiryMinutes);
            const string method = "CreateAuthorizationCode";
            // Sends the same five keys and operation name as CreateAuthorizationCode. Only the
            // send is awaited.
            return await SendRequestAsync<string>(method, content, true);
        }

        public AuthorizationCodeDto ValidateAuthorizationCode(Principal p, string authorizationCode, string codeVerifier)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "authorizationCode", authorizationCode);
            // The code and its verifier go out together in one request. This client checks neither
            // of them itself.
            AppendContent(content, "codeVerifier", codeVerifier);
            const string method = "ValidateAuthorizationCode";
            // The AuthorizationCodeDto is whatever SendRequest produces from the response. This
            // method adds nothing to it.
            return SendRequest<AuthorizationCodeDto>(method, content, true);
        }

        public async Task<AuthorizationCodeDto> ValidateAuthorizationCodeAsync(Principal p, string authorizationCode, string codeVerifier)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "authorizationCode", authorizationCode);
            AppendContent(content, "codeVerifier", codeVerifier);
            const string method = "ValidateAuthorizationCode";
            return await SendRequestAsync<AuthorizationCodeDto>(method, content, true);
        }

        public void InsertPlatformToken(Principal p, Guid platformTokenId, string payload)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "platformTokenId", platformTokenId);
            // The payload string is passed exactly as the caller gives it, with no size or format
            // check before sending.
            AppendContent(content, "payload", payload);
            const string method = "InsertPlatformToken";
            // The non-generic send is called as a statement, so any value it returns is ignored.
            SendRequest(method, content, true);
        }

        public async Task InsertPlatformTokenAsync(Principal p, Guid platformTokenId, string payload)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "platformTokenId", platformTokenId);
            AppendContent(content, "payload", payload);
            const string method = "InsertPlatformToken";
            await SendRequestAsync(method, content, true);
        }

        public PlatformTokenDto ValidateToken(Principal p, Guid platformTokenId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            // ValidateToken and ExpireToken send the same two keys. Only the operation name tells
            // the remote side which of the two to perform.
            AppendContent(content, "platformTokenId", platformTokenId);
            const string method = "ValidateToken";
            return SendRequest<PlatformTokenDto>(method, content, true);
        }

        public async Task<PlatformTokenDto> ValidateTokenAsync(Principal p, Guid platformTokenId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "platformTokenId", platformTokenId);
            const string method = "ValidateToken";
            return await SendRequestAsync<PlatformTokenDto>(method, content, true);
        }

        public void ExpireToken(Principal p, Guid platformTokenId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "platformTokenId", platformTokenId);
            const string method = "ExpireToken";
            // Called as a statement like InsertPlatformToken, so expiring a token gives the caller
            // no result to inspect.
            SendRequest(method, content, true);
        }

        public async Task ExpireTokenAsync(Principal p, Guid platformTokenId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "platformTokenId", platformTokenId);
            const string method = "ExpireToken";
            await SendRequestAsync(method, content, true);
        }

        public GARMEVIO.Users.Contracts.SuperuserView ValidateSuperuser(Principal p, string username, string password)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "username", username);
            // The username and password are appended as plain string arguments like any other
            // value. This method neither alters nor hashes them.
            AppendContent(content, "password", password);
            const string method = "ValidateSuperuser";
            // The return type is written with its full namespace because this file imports
            // GARMEVIO.Users.Client but not GARMEVIO.Users.Contracts.
            return SendRequest<GARMEVIO.Users.Contracts.SuperuserView>(method, content, true);
        }

        public async Task<GARMEVIO.Users.Contracts.SuperuserView> ValidateSuperuserAsync(Principal p, string username, string password)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            const string method = "ValidateSuperuser";
            return await SendRequestAsync<GARMEVIO.Users.Contracts.SuperuserView>(method, content, true);
        }
    }
}
