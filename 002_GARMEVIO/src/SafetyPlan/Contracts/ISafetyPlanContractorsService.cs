/*
 * Contractor records are scoped to a safety plan header, and each operation is paired with a
 * Task-returning twin. Fetching one contractor takes both the header id and the contractor id.
 * Deletion takes only a list of contractor ids, and saving takes a whole DTO.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanContractorsService
    {
        List<SafetyPlanContractorsDto> GetAllContractorsByPlanId(Principal p, Guid safetyPlanHeaderId);
        Task<List<SafetyPlanContractorsDto>> GetAllContractorsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId);

        SafetyPlanContractorsDto GetContractorById(Principal p, Guid safetyPlanHeaderId, Guid safetyplanContractorId);
        Task<SafetyPlanContractorsDto> GetContractorByIdAsync(Principal p, Guid safetyPlanHeaderId, Guid safetyplanContractorId);

        void DeleteContractors(Principal p, List<Guid> safetyplanContractorIds);
        Task DeleteContractorsAsync(Principal p, List<Guid> safetyplanContractorIds);
        void SaveContractorDetails(Principal p, SafetyPlanContractorsDto safetyPlanContractors);
        Task SaveContractorDetailsAsync(Principal p, SafetyPlanContractorsDto safetyPlanContractors);
    }
}
