/*
 * Hazard operations each come with a Task-returning twin. Reads take a nullable plan header id, so
 * null is a legal argument. Adding takes one HazardDto, while plan requirements are added as a
 * list of HazardRequirementDto.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanHazardService
    {
        List<HazardDto> GetHazardRequirementsByPlanId(Principal p, Guid? safetyplanHeaderId);
        Task<List<HazardDto>> GetHazardRequirementsByPlanIdAsync(Principal p, Guid? safetyplanHeaderId);

        void AddHazard(Principal p, HazardDto hazard);
        Task AddHazardAsync(Principal p, HazardDto hazard);

        void AddHazardRequirementsForPlan(Principal p, List<HazardRequirementDto> hazards);
        Task AddHazardRequirementsForPlanAsync(Principal p, List<HazardRequirementDto> hazards);
    }
}
