/*
 * A single lookup, blocking and Task-returning, yields a UserInfoDto for a plan header id.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanUserService
    {
        UserInfoDto GetCreatedOrLastModifiedByDetailsForPlan(Principal p, Guid headerId);
        Task<UserInfoDto> GetCreatedOrLastModifiedByDetailsForPlanAsync(Principal p, Guid headerId);
    }
}
