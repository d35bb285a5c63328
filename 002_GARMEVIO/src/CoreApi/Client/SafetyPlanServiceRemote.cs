/*
 * A proxy for the plan-level calls: plans, stakeholders, several user lists, incident
 * requirements, observations and a plan-name check. Each method takes the dictionary from
 * GetContents, adds its arguments under literal keys, and passes a method-name string plus true to
 * the inherited SendRequest or SendRequestAsync. This class keeps no state of its own beyond the
 * ServiceName set in the constructor. Methods come in sync/async pairs that must send identical
 * keys and method names.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.SafetyPlan.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanServiceRemote : ApiClientBase, ISafetyPlanService
    {
        /// <summary>
        /// This runs only after base(apiUrl, authToken) completes, because C# always runs the base
        /// constructor before the derived body.
        /// </summary>
        public SafetyPlanServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyPlanService";
        }

        /// <summary>
        /// The whole header object goes under one key in a single request. Nothing comes back to
        /// the caller, who must call GetSafetyPlan to read the stored header.
        /// </summary>
        public void SaveSafetyPlan(Principal p, SafetyPlanHeaderDto safetyPlanHeader)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeader", safetyPlanHeader);

            string methodName = "SaveSafetyPlan";

            SendRequest(methodName, param, true);
        }

        /// <summary>
        /// As an async method, any exception raised while building or sending the request reaches
        /// the caller through the returned task rather than as a synchronous throw.
        /// </summary>
        public async Task SaveSafetyPlanAsync(Principal p, SafetyPlanHeaderDto safetyPlanHeader)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeader", safetyPlanHeader);

            string methodName = "SaveSafetyPlan";

            await SendRequestAsync(methodName, param, true);
        }

        /// <summary>
        /// No filter argument is sent; the principal is the only value placed in the request.
        /// </summary>
        public List<SafetyPlanHeaderDto> GetSafetyPlans(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyPlans";

            return SendRequest<List<SafetyPlanHeaderDto>>(methodName, param, true);
        }

        /// <summary>
        /// The list reference comes straight from SendRequestAsync, with no copying or filtering
        /// here.
        /// </summary>
        public async Task<List<SafetyPlanHeaderDto>> GetSafetyPlansAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyPlans";

            return await SendRequestAsync<List<SafetyPlanHeaderDto>>(methodName, param, true);
        }

        /// <summary>
        /// Deletes by a single header id, unlike DeleteStakeHolder, which sends an array of ids in
        /// one call.
        /// </summary>
        public void DeleteSafetyPlan(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "DeleteSafetyPlan";

            SendRequest(methodName, param, true);
        }

        public async Task DeleteSafetyPlanAsync(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "DeleteSafetyPlan";

            await SendRequestAsync(methodName, param, true);
        }

        /// <summary>
        /// Returns the single header for this id, whereas GetSafetyPlans returns a list for the
        /// principal.
        /// </summary>
        public SafetyPlanHeaderDto GetSafetyPlan(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetSafetyPlan";

            return SendRequest<SafetyPlanHeaderDto>(methodName, param, true);
        }

        public async Task<SafetyPlanHeaderDto> GetSafetyPlanAsync(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetSafetyPlan";

            return await SendRequestAsync<SafetyPlanHeaderDto>(methodName, param, true);
        }
        /// <summary>
        /// GetInspectionUsers, GetTrainingUsers, GetFormUsers and GetSafetyScanUsers all have one
        /// shape: principal only in, List&lt;SafetyUserDto&gt; out. Only the method-name string
        /// tells them apart, so check that string first when changing any of them.
        /// </summary>
        public List<SafetyUserDto> GetInspectionUsers(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetInspectionUsers";

            return SendRequest<List<SafetyUserDto>>(methodName, param, true);
        }

        public async Task<List<SafetyUserDto>> GetInspectionUsersAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetInspectionUsers";

            return await SendRequestAsync<List<SafetyUserDto>>(methodName, param, true);
        }

        public List<SafetyUserDto> GetTrainingUsers(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetTrainingUsers";

            return SendRequest<List<SafetyUserDto>>(methodName, param, true);
        }

        public async Task<List<SafetyUserDto>> GetTrainingUsersAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetTrainingUsers";

            return await SendRequestAsync<List<SafetyUserDto>>(methodName, param, true);
        }

        /// <summary>
        /// Form users come back as the same SafetyUserDto list type as inspection and training
        /// users.
        /// </summary>
        public List<SafetyUserDto> GetFormUsers(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetFormUsers";

            return SendRequest<List<SafetyUserDto>>(methodName, param, true);
        }

        public async Task<List<SafetyUserDto>> GetFormUsersAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetFormUsers";

            return await SendRequestAsync<List<SafetyUserDto>>(methodName, param, true);
        }

        /// <summary>
        /// This method and GetStakeHolders add the principal under "principal", while
        /// GetStakeHolder and DeleteStakeHolder use "p". Each key follows its own parameter name
        /// and must stay as written.
        /// </summary>
        public void SaveStakeHolder(Principal principal, StakeHolderDto stakeHolder)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "stakeHolder", stakeHolder);

            string methodName = "SaveStakeHolder";

            SendRequest(methodName, param, true);
        }

        public async Task SaveStakeHolderAsync(Principal principal, StakeHolderDto stakeHolder)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "stakeHolder", stakeHolder);

            string methodName = "SaveStakeHolder";

            await SendRequestAsync(methodName, param, true);
        }

        /// <summary>
        /// Stakeholders are fetched per plan through the header id. SaveStakeHolder sends only the
        /// principal and the DTO, so any plan association on a save must be carried inside the
        /// StakeHolderDto.
        /// </summary>
        public List<StakeHolderDto> GetStakeHolders(Principal principal, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetStakeHolders";

            return SendRequest<List<StakeHolderDto>>(methodName, param, true);
        }

        /// <summary>
        /// Sends the principal and header id under the same keys as the synchronous
        /// GetStakeHolders, including the "principal" spelling.
        /// </summary>
        public async Task<List<StakeHolderDto>> GetStakeHoldersAsync(Principal principal, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetStakeHolders";

            return await SendRequestAsync<List<StakeHolderDto>>(methodName, param, true);
        }

        /// <summary>
        /// All ids go under the single plural key "safetyPlanStakeHolderIds" in one request.
        /// </summary>
        public void DeleteStakeHolder(Principal p, Guid[] safetyPlanStakeHolderIds)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanStakeHolderIds", safetyPlanStakeHolderIds);

            string methodName = "DeleteStakeHolder";

            SendRequest(methodName, param, true);
        }

        public async Task DeleteStakeHolderAsync(Principal p, Guid[] safetyPlanStakeHolderIds)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanStakeHolderIds", safetyPlanStakeHolderIds);

            string methodName = "DeleteStakeHolder";

            await SendRequestAsync(methodName, param, true);
        }

        /// <summary>
        /// The key is the singular "safetyPlanStakeHolderId", distinct from the plural key
        /// DeleteStakeHolder uses.
        /// </summary>
        public StakeHolderDto GetStakeHolder(Principal p, Guid safetyPlanStakeHolderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanStakeHolderId", safetyPlanStakeHolderId);

            string methodName = "GetStakeHolder";

            return SendRequest<StakeHolderDto>(methodName, param, true);
        }

        public async Task<StakeHolderDto> GetStakeHolderAsync(Principal p, Guid safetyPlanStakeHolderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanStakeHolderId", safetyPlanStakeHolderId);

            string methodName = "GetStakeHolder";

            return await SendRequestAsync<StakeHolderDto>(methodName, param, true);
        }

        /// <summary>
        /// Keyed by plan header id, and returns one IncidentRequirementsDto rather than a list.
        /// </summary>
        public IncidentRequirementsDto GetIncidentRequirements(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetIncidentRequirements";

            return SendRequest<IncidentRequirementsDto>(methodName, param, true);
        }

        /// <summary>
        /// The awaited value is returned unchanged, so whatever SendRequestAsync yields, including
        /// null, reaches the caller as is.
        /// </summary>
        public async Task<IncidentRequirementsDto> GetIncidentRequirementsAsync(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetIncidentRequirements";

            return await SendRequestAsync<IncidentRequirementsDto>(methodName, param, true);
        }

        /// <summary>
        /// Returns a single observation DTO for the plan header, not a list, although its key and
        /// argument match the other per-plan lookups.
        /// </summary>
        public SafetyPlanObservationDto GetObservationByPlanId(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetObservationByPlanId";

            return SendRequest<SafetyPlanObservationDto>(methodName, param, true);
        }

        public async Task<SafetyPlanObservationDto> GetObservationByPlanIdAsync(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetObservationByPlanId";

            return await SendRequestAsync<SafetyPlanObservationDto>(methodName, param, true);
        }

        public List<SafetyUserDto> GetSafetyScanUsers(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyScanUsers";

            return SendRequest<List<SafetyUserDto>>(methodName, param, true);
        }

        public async Task<List<SafetyUserDto>> GetSafetyScanUsersAsync(Principal p)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);

            string methodName = "GetSafetyScanUsers";

            return await SendRequestAsync<List<SafetyUserDto>>(methodName, param, true);
        }

        /// <summary>
        /// Sends both the header id and the candidate name, and returns the bool from the response.
        /// How the header id affects the check is decided by the called service, not here.
        /// </summary>
        public bool CheckPlanNameExist(Principal principal, Guid safetyPlanHeaderId, string safetyPlanName)
        {
            Dictionary<string, string> param = GetContents();
            // The principal key here is "principal", not "p", matching this method's own parameter
            // name.
            AppendContent(param, "principal", principal);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(param, "safetyPlanName", safetyPlanName);

            string methodName = "CheckPlanNameExist";

            return SendRequest<bool>(methodName, param, true);
        }

        /// <summary>
        /// Uses the same three keys in the same order as the synchronous version, and they must
        /// stay aligned.
        /// </summary>
        public async Task<bool> CheckPlanNameExistAsync(Principal principal, Guid safetyPlanHeaderId, string safetyPlanName)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "principal", principal);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(param, "safetyPlanName", safetyPlanName);

            string methodName = "CheckPlanNameExist";

            return await SendRequestAsync<bool>(methodName, param, true);
        }
    }
}
