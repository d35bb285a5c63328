/*
 * Safety forms attached to a plan header are handled through operations that each have a
 * Task-returning twin. SaveSafetyForm takes the form, a FrequencyDto and a list of
 * SafetyPlanFormUserXRef in one call. GetFormUsersXRef returns that same cross-reference type for
 * a single form id. CheckFormNameExist takes a whole form DTO rather than a name string and
 * returns a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanFormService
    {
        List<FormCheckListDto> GetFormCheckList(Principal p);
        Task<List<FormCheckListDto>> GetFormCheckListAsync(Principal p);
        void SaveSafetyForm(Principal p, SafetyPlanFormDto form, FrequencyDto frequency, List<SafetyPlanFormUserXRef> formUsers);
        Task SaveSafetyFormAsync(Principal p, SafetyPlanFormDto form, FrequencyDto frequency, List<SafetyPlanFormUserXRef> formUsers);
        List<SafetyPlanFormDto> GetSafetyForms(Principal p, Guid SafetyplanHeaderId);
        Task<List<SafetyPlanFormDto>> GetSafetyFormsAsync(Principal p, Guid SafetyplanHeaderId);
        SafetyPlanFormDto GetSafetyForm(Principal p, Guid safetyplanFormId);
        Task<SafetyPlanFormDto> GetSafetyFormAsync(Principal p, Guid safetyplanFormId);
        /// <summary>
        /// Deletion takes a list of form ids, so one call can cover several forms.
        /// </summary>
        void DeleteSafetyForm(Principal p, List<Guid> safetyplanFormIds);
        Task DeleteSafetyFormAsync(Principal p, List<Guid> safetyplanFormIds);
        List<SafetyPlanFormUserXRef> GetFormUsersXRef(Principal principal, Guid safetyplanFormId);
        Task<List<SafetyPlanFormUserXRef>> GetFormUsersXRefAsync(Principal principal, Guid safetyplanFormId);
        bool CheckFormNameExist(Principal principal, SafetyPlanFormDto safetyPlanForm);
        Task<bool> CheckFormNameExistAsync(Principal principal, SafetyPlanFormDto safetyPlanForm);
    }
}
