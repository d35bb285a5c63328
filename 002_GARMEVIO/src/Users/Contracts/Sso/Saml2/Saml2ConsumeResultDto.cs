/*
 * Returns the result of consuming a SAML 2 response: callback and redirect URIs and the external
 * username. These are followed by the same session, error, license, found, cookie and token fields
 * that SessionAuthDto carries.
 */
using System.Collections.Generic;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.Users.Contracts.Sso.Saml2
{
    public class Saml2ConsumeResultDto
    {
        public string CallbackUri { get; set; }
        public string RedirectUri { get; set; }

        public string Username { get; set; } // The authenticated username from the external provider

        public string Message { get; set; }
        public SessionDto Session { get; set; }
        public List<SessionErrorDto> Errors { get; set; }
        public bool LicenseExceeded { get; set; }
        public bool Found { get; set; }
        public bool DisableSecureCookie { get; set; }
        public string OneTimeToken { get; set; }
    }
}
