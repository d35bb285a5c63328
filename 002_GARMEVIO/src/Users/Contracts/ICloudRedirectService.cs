/*
 * Declares one query for a Principal's OrgCloudRedirect list, offered as a blocking call and a
 * Task-returning twin.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Users.Contracts
{
    public interface ICloudRedirectService
    {
        List<OrgCloudRedirect> GetOrgCloudRedirects(Principal principal);
        Task<List<OrgCloudRedirect>> GetOrgCloudRedirectsAsync(Principal principal);
    }
}
