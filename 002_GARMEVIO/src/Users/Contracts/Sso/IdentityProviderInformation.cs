/*
 * Carries the SAML redirect URL for an identity provider.
 */
namespace GARMEVIO.Users.Contracts.Sso
{
    public class IdentityProviderInformation
    {
        public string SamlRedirectUrl { get; set; }
    }
}
