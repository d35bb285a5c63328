/*
 * Declares sign-on steps: resolving IdentityProviderInformation for a username with callback and
 * redirect URIs, consuming a SAML2 response passed as a Base64 string, and consuming a logout
 * request. Each step has an Async twin.
 */
#region Using Statements
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts.Sso.Saml2;
#region System
using System.Threading.Tasks;
#endregion
#endregion //Using Statements

namespace GARMEVIO.Users.Contracts.Sso
{
    public interface ISsoService
    {
        IdentityProviderInformation GetIdentityProviderInformation(string username, SessionCredentialsDto sessionData, string callbackUri, string redirectUri, bool isPlatformLogin);
        Task<IdentityProviderInformation> GetIdentityProviderInformationAsync(string username, SessionCredentialsDto sessionData, string callbackUri, string redirectUri, bool isPlatformLogin);
        /// <summary>
        /// ConsumeSaml2Response and ConsumeSaml2ResponseAndReturnDto take the same string and
        /// differ only in return type, an ISessionAuthResult interface versus a
        /// Saml2ConsumeResultDto.
        /// </summary>
        ISessionAuthResult ConsumeSaml2Response(string responseBase64);
        Task<ISessionAuthResult> ConsumeSaml2ResponseAsync(string responseBase64);
        Saml2ConsumeResultDto ConsumeSaml2ResponseAndReturnDto(string responseBase64);
        Task<Saml2ConsumeResultDto> ConsumeSaml2ResponseAndReturnDtoAsync(string responseBase64);
        void ConsumeSaml2LogoutRequest(string logoutDeflatedBase64);
        Task ConsumeSaml2LogoutRequestAsync(string logoutDeflatedBase64);
    }
}
