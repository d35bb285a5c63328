/*
 * Safety plan headers and their related data are handled through blocking methods, each with a
 * Task-returning twin taking identical parameters. The operations cover saving, listing, fetching
 * and deleting headers, plus user lists for inspection, training, form and safety scan selection.
 * They also cover stakeholder records and per-plan reads of incident requirements and
 * observations. Every method takes the caller's Principal first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanService
    {
        void SaveSafetyPlan(Principal p, SafetyPlanHeaderDto safetyPlanHeader);
        Task SaveSafetyPlanAsync(Principal p, SafetyPlanHeaderDto safetyPlanHeader);
        List<SafetyPlanHeaderDto> GetSafetyPlans(Principal p);
        Task<List<SafetyPlanHeaderDto>> GetSafetyPlansAsync(Principal p);
        void DeleteSafetyPlan(Principal p, Guid safetyPlanHeaderId);
        Task DeleteSafetyPlanAsync(Principal p, Guid safetyPlanHeaderId);
        SafetyPlanHeaderDto GetSafetyPlan(Principal p, Guid safetyPlanHeaderId);
        Task<SafetyPlanHeaderDto> GetSafetyPlanAsync(Principal p, Guid safetyPlanHeaderId);
        /// <summary>
        /// These user lookups take only the Principal and all return the same SafetyUserDto list
        /// type, as does GetSafetyScanUsers further down.
        /// </summary>
        List<SafetyUserDto> GetInspectionUsers(Principal p);
        Task<List<SafetyUserDto>> GetInspectionUsersAsync(Principal p);
        List<SafetyUserDto> GetTrainingUsers(Principal p);
        Task<List<SafetyUserDto>> GetTrainingUsersAsync(Principal p);
        List<SafetyUserDto> GetFormUsers(Principal p);
        Task<List<SafetyUserDto>> GetFormUsersAsync(Principal p);
        void SaveStakeHolder(Principal principal, StakeHolderDto stakeHolder);
        Task SaveStakeHolderAsync(Principal principal, StakeHolderDto stakeHolder);
        List<StakeHolderDto> GetStakeHolders(Principal principal, Guid safetyPlanHeaderId);
        Task<List<StakeHolderDto>> GetStakeHoldersAsync(Principal principal, Guid safetyPlanHeaderId);
        /// <summary>
        /// Stakeholders are deleted by an array of ids. GetStakeHolder fetches a single stakeholder
        /// by its own id, not by the plan header.
        /// </summary>
        void DeleteStakeHolder(Principal p, Guid[] safetyPlanStakeHolderIds);
        Task DeleteStakeHolderAsync(Principal p, Guid[] safetyPlanStakeHolderIds);
        StakeHolderDto GetStakeHolder(Principal p, Guid safetyPlanStakeHolderId);
        Task<StakeHolderDto> GetStakeHolderAsync(Principal p, Guid safetyPlanStakeHolderId);
        IncidentRequirementsDto GetIncidentRequirements(Principal p, Guid safetyPlanHeaderId);
        Task<IncidentRequirementsDto> GetIncidentRequirementsAsync(Principal p, Guid safetyPlanHeaderId);
        SafetyPlanObservationDto GetObservationByPlanId(Principal p, Guid safetyPlanHeaderId);
        Task<SafetyPlanObservationDto> GetObservationByPlanIdAsync(Principal p, Guid safetyPlanHeaderId);
        List<SafetyUserDto> GetSafetyScanUsers(Principal p);
        Task<List<SafetyUserDto>> GetSafetyScanUsersAsync(Principal p);
        /// <summary>
        /// Takes the plan header id alongside the candidate name and returns a bool.
        /// </summary>
        bool CheckPlanNameExist(Principal principal, Guid safetyPlanHeaderId, string safetyPlanName);
        Task<bool> CheckPlanNameExistAsync(Principal principal, Guid safetyPlanHeaderId, string safetyPlanName);
    }
}
