/*
 * Declares login flows built from calls that follow one another: create and then validate an
 * authorization code, insert a platform token and then validate or expire it, and validate a
 * superuser by name and password. Each blocking method has a Task-returning twin with identical
 * parameters. The caller keeps the code string or token Guid from the first call to pass to the
 * later ones.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.Login.Contracts
{
    public interface ILoginService
    {
        string CreateAuthorizationCode(GARMEVIO.Users.Client.Principal p, string codeChallenge, string token, string tokenMessage, int expiryMinutes);

        Task<string> CreateAuthorizationCodeAsync(GARMEVIO.Users.Client.Principal p, string codeChallenge, string token, string tokenMessage, int expiryMinutes);

        /// <summary>
        /// Takes the code returned by CreateAuthorizationCode plus a verifier string, whereas the
        /// create call took a challenge, a token, a message and a lifetime in minutes.
        /// </summary>
        AuthorizationCodeDto ValidateAuthorizationCode(GARMEVIO.Users.Client.Principal p, string authorizationCode, string codeVerifier);

        Task<AuthorizationCodeDto> ValidateAuthorizationCodeAsync(GARMEVIO.Users.Client.Principal p, string authorizationCode, string codeVerifier);

        /// <summary>
        /// The caller supplies platformTokenId, and ValidateToken and ExpireToken look the token up
        /// by that same Guid.
        /// </summary>
        void InsertPlatformToken(GARMEVIO.Users.Client.Principal p, Guid platformTokenId, string payload);

        Task InsertPlatformTokenAsync(GARMEVIO.Users.Client.Principal p, Guid platformTokenId, string payload);

        PlatformTokenDto ValidateToken(GARMEVIO.Users.Client.Principal p, Guid platformTokenId);

        Task<PlatformTokenDto> ValidateTokenAsync(GARMEVIO.Users.Client.Principal p, Guid platformTokenId);

        void ExpireToken(GARMEVIO.Users.Client.Principal p, Guid platformTokenId);

        Task ExpireTokenAsync(GARMEVIO.Users.Client.Principal p, Guid platformTokenId);

        SuperuserView ValidateSuperuser(GARMEVIO.Users.Client.Principal p, string username, string password);

        Task<SuperuserView> ValidateSuperuserAsync(GARMEVIO.Users.Client.Principal p, string username, string password);
    }
}
