/*
 * Declares creating a CreateWorkforceTokenResponse from a JWT for a Principal and deleting a user
 * token passed as a Base64 string, each with an Async twin.
 */
#region System

using System.Threading.Tasks;
#endregion
using GARMEVIO.Users.Client;

namespace GARMEVIO.Workforce.Contracts
{
    public interface IWorkforcePlatformService
    {
        CreateWorkforceTokenResponse CreateWorkforceTokenFromJwt(Principal p, string jwt);
        Task<CreateWorkforceTokenResponse> CreateWorkforceTokenFromJwtAsync(Principal p, string jwt);
        void DeleteWorkforceUserToken(Principal p, string base64Token);
        Task DeleteWorkforceUserTokenAsync(Principal p, string base64Token);
    }
}
