/*
 * Sends the PPE operations of a safety plan through the inherited ApiClientBase members: reading a
 * plan's PPE requirements, adding one PPE item and attaching several PPE ids to a plan. Each
 * method builds a container with GetContents, appends its arguments under fixed keys, and calls
 * SendRequest or SendRequestAsync with the operation name and true. Synchronous and async pairs
 * append identical keys in identical order.
 */
using System; 
using System.Collections.Generic; 
using System.Threading.Tasks; 
using GARMEVIO.SafetyPlan.Contracts; 
using GARMEVIO.Users.Client; 
  
namespace GARMEVIO.CoreApi.Client 
{ 
    public class SafetyPlanPPEServiceRemote: ApiClientBase, ISafetyPlanPPEService 
    { 
        public SafetyPlanPPEServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        { 
            ServiceName = "SafetyPlanPPEService"; 
        } 
  
        /// <summary>
        /// The plan header id here is a non-nullable Guid, unlike the nullable one taken by the
        /// hazard query, so a value is always appended.
        /// </summary>
        public List<SafetyPlanPPEDto> GetPPERequirementsByPlanId(Principal p, Guid safetyPlanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId); 
            var url = "GetPPERequirementsByPlanId"; 
            return SendRequest<List<SafetyPlanPPEDto>>(url, p1, true); 
        } 
  
        public async Task<List<SafetyPlanPPEDto>> GetPPERequirementsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId); 
            var url = "GetPPERequirementsByPlanId"; 
            return await SendRequestAsync<List<SafetyPlanPPEDto>>(url, p1, true); 
        } 
  
        /// <summary>
        /// Sends a single SafetyPlanPPEDto under "safetyPlanPPE" and returns nothing.
        /// </summary>
        public void AddPPE(Principal p, SafetyPlanPPEDto safetyPlanPPE) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyPlanPPE", safetyPlanPPE); 
            var url = "AddPPE"; 
            SendRequest(url, p1, true); 
        } 
  
        public async Task AddPPEAsync(Principal p, SafetyPlanPPEDto safetyPlanPPE) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyPlanPPE", safetyPlanPPE); 
            var url = "AddPPE"; 
            await SendRequestAsync(url, p1, true); 
        } 
  
        /// <summary>
        /// Sends the id list and a SafetyPlanPPEDto together in one request; the list is appended
        /// whole, with no check for null or empty.
        /// </summary>
        public void AddPPERequirementsForPlan(Principal p, List<Guid> ppeIdsList, SafetyPlanPPEDto safetyPlanPPE) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "ppeIdsList", ppeIdsList); 
            AppendContent(p1, "safetyPlanPPE", safetyPlanPPE);
            var url = "AddPPERequirementsForPlan"; 
            SendRequest(url, p1, true); 
        } 
  
        /// <summary>
        /// Appends the same three keys in the same order as AddPPERequirementsForPlan, so both
        /// variants send identical content.
        /// </summary>
        public async Task AddPPERequirementsForPlanAsync(Principal p, List<Guid> ppeIdsList, SafetyPlanPPEDto safetyPlanPPE) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "ppeIdsList", ppeIdsList); 
            AppendContent(p1, "safetyPlanPPE", safetyPlanPPE);
            var url = "AddPPERequirementsForPlan"; 
            await SendRequestAsync(url, p1, true); 
        } 
    } 
} 
