/*
 * Resolves the platform organisation for a workforce organisation Guid, with the principal passed
 * alongside. Both forms take the same arguments.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Orgs.Contracts
{
    public interface IPlatformOrgsService
    {
        PlatformOrgDto GetPlatformOrgByWorkforceOrgId(Principal p, System.Guid workforceOrgId);
        Task<PlatformOrgDto> GetPlatformOrgByWorkforceOrgIdAsync(Principal p, System.Guid workforceOrgId);
    }
}
