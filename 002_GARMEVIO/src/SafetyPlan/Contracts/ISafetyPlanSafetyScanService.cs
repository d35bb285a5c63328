/*
 * Asset type and scan checklist lookups take only the Principal. Scans themselves are saved,
 * listed, fetched, deleted and have their user cross-references read, all with Task-returning
 * twins.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyPlanSafetyScanService
    {
        List<AssetTypeDto> GetAssetTypes(Principal p);
        Task<List<AssetTypeDto>> GetAssetTypesAsync(Principal p);
        List<SafetyScanChecklistDto> GetSafetyScanChecklist(Principal p);
        Task<List<SafetyScanChecklistDto>> GetSafetyScanChecklistAsync(Principal p);
        /// <summary>
        /// Saving takes the scan, its FrequencyDto and a list of SafetyPlanScanUserXRef in one
        /// call.
        /// </summary>
        void SaveSafetyScan(Principal p, SafetyPlanScanDto scan, FrequencyDto frequency, List<SafetyPlanScanUserXRef> scanUsers);
        Task SaveSafetyScanAsync(Principal p, SafetyPlanScanDto scan, FrequencyDto frequency, List<SafetyPlanScanUserXRef> scanUsers);
        List<SafetyPlanScanDto> GetSafetyScans(Principal p, Guid SafetyplanHeaderId);
        Task<List<SafetyPlanScanDto>> GetSafetyScansAsync(Principal p, Guid SafetyplanHeaderId);
        SafetyPlanScanDto GetSafetyScan(Principal p, Guid SafetyplanScanId);
        Task<SafetyPlanScanDto> GetSafetyScanAsync(Principal p, Guid SafetyplanScanId);
        /// <summary>
        /// Scan deletion takes an array of ids, unlike the form, JSA and training services, which
        /// take a List.
        /// </summary>
        void DeleteSafetyScan(Principal p, Guid[] SafetyplanScanIds);
        Task DeleteSafetyScanAsync(Principal p, Guid[] SafetyplanScanIds);
        List<SafetyPlanScanUserXRef> GetSafetyScanUsersXRef(Principal principal, Guid SafetyplanScanId);
        Task<List<SafetyPlanScanUserXRef>> GetSafetyScanUsersXRefAsync(Principal principal, Guid SafetyplanScanId);
    }
}
