/*
 * Forwards single sign-on calls to the remote SsoService through ApiClientBase. The calls look up
 * identity provider information for a username, consume a SAML2 response, and consume a SAML2
 * logout request. Each method builds a fresh contents dictionary, appends its string or DTO
 * arguments under literal keys, and calls SendRequest or SendRequestAsync. All eight methods pass
 * false as the third argument, and none sends a principal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Contracts;
using GARMEVIO.Users.Contracts.Sso;
using GARMEVIO.Users.Contracts.Sso.Saml2;

namespace GARMEVIO.CoreApi.Client
{
    public class SsoServiceRemote : ApiClientBase, ISsoService
    {
        public SsoServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            this.ServiceName = "SsoService";
        }


        	/// <summary>
        	/// Five entries are sent in parameter order: username, sessionData, callbackUri,
        	/// redirectUri and isPlatformLogin. The bool is appended as a value like the others.
        	/// </summary>
        	public IdentityProviderInformation GetIdentityProviderInformation(string username, GARMEVIO.Users.Contracts.SessionCredentialsDto sessionData, string callbackUri, string redirectUri, bool isPlatformLogin)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "username", username);
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "sessionData", sessionData);
				AppendContent<string>(contents, "callbackUri", callbackUri);
				AppendContent<string>(contents, "redirectUri", redirectUri);
				AppendContent<bool>(contents, "isPlatformLogin", isPlatformLogin);
				string method = "GetIdentityProviderInformation";
				// False, as for every call in this class. Keep the async twin below on the same
				// flag.
				return SendRequest<IdentityProviderInformation>(method, contents, false);
			}
                public async System.Threading.Tasks.Task<IdentityProviderInformation> GetIdentityProviderInformationAsync(string username, GARMEVIO.Users.Contracts.SessionCredentialsDto sessionData, string callbackUri, string redirectUri, bool isPlatformLogin)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "username", username);
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "sessionData", sessionData);
				AppendContent<string>(contents, "callbackUri", callbackUri);
				AppendContent<string>(contents, "redirectUri", redirectUri);
				AppendContent<bool>(contents, "isPlatformLogin", isPlatformLogin);
				string method = "GetIdentityProviderInformation";
				return await SendRequestAsync<IdentityProviderInformation>(method, contents, false);
			}
        
        
        	/// <summary>
        	/// The response string is passed as received, without decoding on this side. The result
        	/// is read back typed as the interface ISessionAuthResult.
        	/// </summary>
        	public ISessionAuthResult ConsumeSaml2Response(string responseBase64)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "responseBase64", responseBase64);
				string method = "ConsumeSaml2Response";
				return SendRequest<ISessionAuthResult>(method, contents, false);
			}
                public async System.Threading.Tasks.Task<ISessionAuthResult> ConsumeSaml2ResponseAsync(string responseBase64)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "responseBase64", responseBase64);
				string method = "ConsumeSaml2Response";
				return await SendRequestAsync<ISessionAuthResult>(method, contents, false);
			}
        
        
        	/// <summary>
        	/// Sends the same single responseBase64 entry as ConsumeSaml2Response. Only the remote
        	/// method name and the result type, Saml2ConsumeResultDto, differ.
        	/// </summary>
        	public Saml2ConsumeResultDto ConsumeSaml2ResponseAndReturnDto(string responseBase64)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "responseBase64", responseBase64);
				string method = "ConsumeSaml2ResponseAndReturnDto";
				return SendRequest<Saml2ConsumeResultDto>(method, contents, false);
			}
                public async System.Threading.Tasks.Task<Saml2ConsumeResultDto> ConsumeSaml2ResponseAndReturnDtoAsync(string responseBase64)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "responseBase64", responseBase64);
				string method = "ConsumeSaml2ResponseAndReturnDto";
				return await SendRequestAsync<Saml2ConsumeResultDto>(method, contents, false);
			}
        
        
        	/// <summary>
        	/// The logout payload is sent as one string under "logoutDeflatedBase64" with no
        	/// processing here. The void overload is used, so no reply is read.
        	/// </summary>
        	public void ConsumeSaml2LogoutRequest(string logoutDeflatedBase64)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "logoutDeflatedBase64", logoutDeflatedBase64);
				string method = "ConsumeSaml2LogoutRequest";
SendRequest(method, contents, false);
			}
                public async System.Threading.Tasks.Task ConsumeSaml2LogoutRequestAsync(string logoutDeflatedBase64)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "logoutDeflatedBase64", logoutDeflatedBase64);
				string method = "ConsumeSaml2LogoutRequest";
				await SendRequestAsync(method, contents, false);
			}
        	}
}
