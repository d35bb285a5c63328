/*
 * A proxy for the scan-related calls, built on the same pattern as the other ServiceRemote classes
 * here. Each method adds its arguments, under fixed literal keys, to the dictionary from
 * GetContents. It then passes a method-name string and true to SendRequest or SendRequestAsync.
 * Getters return the typed result; save and delete use the untyped overloads and return nothing to
 * the caller. Each synchronous method has an async twin that sends the same keys and method name,
 * so a change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.SafetyPlan.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanSafetyScanServiceRemote : ApiClientBase, ISafetyPlanSafetyScanService
    {
        /// <summary>
        /// No method below passes a service name of its own, so this assignment is the only place
        /// this class sets it.
        /// </summary>
        public SafetyPlanSafetyScanServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyPlanSafetyScanService";
        }

        public List<AssetTypeDto> GetAssetTypes(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetAssetTypes";

            return SendRequest<List<AssetTypeDto>>(methodName, param, true);
        }

        public async Task<List<AssetTypeDto>> GetAssetTypesAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetAssetTypes";

            return await SendRequestAsync<List<AssetTypeDto>>(methodName, param, true);
        }

        /// <summary>
        /// Only the principal goes into the request, so the caller chooses nothing about which
        /// checklist items come back.
        /// </summary>
        public List<SafetyScanChecklistDto> GetSafetyScanChecklist(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyScanChecklist";

            return SendRequest<List<SafetyScanChecklistDto>>(methodName, param, true);
        }

        public async Task<List<SafetyScanChecklistDto>> GetSafetyScanChecklistAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyScanChecklist";

            return await SendRequestAsync<List<SafetyScanChecklistDto>>(methodName, param, true);
        }

        /// <summary>
        /// The scan, its frequency and its user cross-references go out together under three
        /// separate keys in one request. A caller cannot save them independently through this
        /// class.
        /// </summary>
        public void SaveSafetyScan(Principal p, SafetyPlanScanDto scan, FrequencyDto frequency, List<SafetyPlanScanUserXRef> scanUsers)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "scan", scan);
            AppendContent(param, "frequency", frequency);
            AppendContent(param, "scanUsers", scanUsers);

            string methodName = "SaveSafetyScan";

            SendRequest(methodName, param, true);
        }

        /// <summary>
        /// Because the method is async, any exception from GetContents, AppendContent or
        /// SendRequestAsync reaches the caller through the returned task, not as a synchronous
        /// throw.
        /// </summary>
        public async Task SaveSafetyScanAsync(Principal p, SafetyPlanScanDto scan, FrequencyDto frequency, List<SafetyPlanScanUserXRef> scanUsers)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "scan", scan);
            AppendContent(param, "frequency", frequency);
            AppendContent(param, "scanUsers", scanUsers);

            string methodName = "SaveSafetyScan";

            await SendRequestAsync(methodName, param, true);
        }

        public List<SafetyPlanScanDto> GetSafetyScans(Principal p, Guid SafetyplanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            // The key keeps the lowercase 'p' of "SafetyplanHeaderId", unlike the camel-case keys
            // in the other service classes. The string itself, not the parameter name, is what
            // lands in param.
            AppendContent(param, "SafetyplanHeaderId", SafetyplanHeaderId);

            string methodName = "GetSafetyScans";

            return SendRequest<List<SafetyPlanScanDto>>(methodName, param, true);
        }

        public async Task<List<SafetyPlanScanDto>> GetSafetyScansAsync(Principal p, Guid SafetyplanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "SafetyplanHeaderId", SafetyplanHeaderId);

            string methodName = "GetSafetyScans";

            return await SendRequestAsync<List<SafetyPlanScanDto>>(methodName, param, true);
        }

        /// <summary>
        /// Fetches one scan by id. SaveSafetyScan returns nothing, so a caller that needs the
        /// stored state must read it back through this method or GetSafetyScans.
        /// </summary>
        public SafetyPlanScanDto GetSafetyScan(Principal p, Guid SafetyplanScanId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "SafetyplanScanId", SafetyplanScanId);

            string methodName = "GetSafetyScan";

            return SendRequest<SafetyPlanScanDto>(methodName, param, true);
        }

        public async Task<SafetyPlanScanDto> GetSafetyScanAsync(Principal p, Guid SafetyplanScanId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "SafetyplanScanId", SafetyplanScanId);

            string methodName = "GetSafetyScan";

            return await SendRequestAsync<SafetyPlanScanDto>(methodName, param, true);
        }

        /// <summary>
        /// Every id travels in one call under the single key "SafetyplanScanIds", rather than in
        /// one request per id.
        /// </summary>
        public void DeleteSafetyScan(Principal p, Guid[] SafetyplanScanIds)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "SafetyplanScanIds", SafetyplanScanIds);

            string methodName = "DeleteSafetyScan";

            SendRequest(methodName, param, true);
        }

        public async Task DeleteSafetyScanAsync(Principal p, Guid[] SafetyplanScanIds)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "SafetyplanScanIds", SafetyplanScanIds);

            string methodName = "DeleteSafetyScan";

            await SendRequestAsync(methodName, param, true);
        }

        /// <summary>
        /// Here the principal goes under "principal" instead of the "p" used elsewhere in this
        /// class. The key follows the parameter name as written, and the async twin below must keep
        /// the same spelling.
        /// </summary>
        public List<SafetyPlanScanUserXRef> GetSafetyScanUsersXRef(Principal principal, Guid SafetyplanScanId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "SafetyplanScanId", SafetyplanScanId);

            string methodName = "GetSafetyScanUsersXRef";

            return SendRequest<List<SafetyPlanScanUserXRef>>(methodName, param, true);
        }

        public async Task<List<SafetyPlanScanUserXRef>> GetSafetyScanUsersXRefAsync(Principal principal, Guid SafetyplanScanId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "SafetyplanScanId", SafetyplanScanId);

            string methodName = "GetSafetyScanUsersXRef";

            return await SendRequestAsync<List<SafetyPlanScanUserXRef>>(methodName, param, true);
        }
    }
}
