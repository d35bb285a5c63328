/*
 * PPE requirements for a plan are handled through operations that each have a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanPPEService
    {
        List<SafetyPlanPPEDto> GetPPERequirementsByPlanId(Principal p, Guid safetyPlanHeaderId);
        Task<List<SafetyPlanPPEDto>> GetPPERequirementsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId);

        void AddPPE(Principal p, SafetyPlanPPEDto safetyPlanPPE);
        Task AddPPEAsync(Principal p, SafetyPlanPPEDto safetyPlanPPE);

        /// <summary>
        /// Takes a list of PPE ids and a single SafetyPlanPPEDto, so one DTO accompanies the whole
        /// batch of ids.
        /// </summary>
        void AddPPERequirementsForPlan(Principal p, List<Guid> ppeIdsList, SafetyPlanPPEDto safetyPlanPPE);
        Task AddPPERequirementsForPlanAsync(Principal p, List<Guid> ppeIdsList, SafetyPlanPPEDto safetyPlanPPE);
    }
}
