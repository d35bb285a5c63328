/*
 * JSA entries for a plan header are handled through operations that each have a Task-returning
 * twin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanJsaService
    {
        List<SafetyPlanJSADto> GetAllJsa(Principal p, Guid SafetyPlanHeaderId);
        Task<List<SafetyPlanJSADto>> GetAllJsaAsync(Principal p, Guid SafetyPlanHeaderId);
        /// <summary>
        /// Returns a list even when both a header id and a JSA id are given, so callers must handle
        /// zero or several entries.
        /// </summary>
        List<SafetyPlanJSADto> GetJsa(Principal p, Guid SafetyPlanHeaderId, Guid SafetyPlanJSAId);
        Task<List<SafetyPlanJSADto>> GetJsaAsync(Principal p, Guid SafetyPlanHeaderId, Guid SafetyPlanJSAId);
        /// <summary>
        /// Saving takes the JSA together with a FrequencyDto. Deletion takes a list of ids, and the
        /// name check takes the whole DTO.
        /// </summary>
        void SaveJsa(Principal p, SafetyPlanJSADto safetyPlanJSA, FrequencyDto frequency);
        Task SaveJsaAsync(Principal p, SafetyPlanJSADto safetyPlanJSA, FrequencyDto frequency);
        void DeleteJsa(Principal p, List<Guid> safetyPlanJsaId);
        Task DeleteJsaAsync(Principal p, List<Guid> safetyPlanJsaId);
        bool CheckJsaNameExist(Principal principal, SafetyPlanJSADto safetyPlanJSA);
        Task<bool> CheckJsaNameExistAsync(Principal principal, SafetyPlanJSADto safetyPlanJSA);
    }
}
