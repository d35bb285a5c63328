/*
 * Sends the hazard operations of a safety plan through the inherited ApiClientBase request
 * members, with one synchronous and one async method per operation. Each method fills a new
 * container from GetContents with its arguments under fixed keys, then hands it, together with the
 * operation name and true, to SendRequest or SendRequestAsync.
 */
using System; 
using System.Collections.Generic; 
using System.Threading.Tasks; 
using GARMEVIO.SafetyPlan.Contracts; 
using GARMEVIO.Users.Client; 
  
namespace GARMEVIO.CoreApi.Client 
{ 
    public class SafetyPlanHazardServiceRemote: ApiClientBase, ISafetyPlanHazardService 
    { 
        public SafetyPlanHazardServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        { 
            ServiceName = "SafetyPlanHazardService"; 
        } 
  
        /// <summary>
        /// The plan header id is a nullable Guid and is appended as given, with no null check here;
        /// the query result comes back as a List&lt;HazardDto&gt;.
        /// </summary>
        public List<HazardDto> GetHazardRequirementsByPlanId(Principal p, Guid? safetyplanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanHeaderId", safetyplanHeaderId); 
            var url = "GetHazardRequirementsByPlanId"; 
            return SendRequest<List<HazardDto>>(url, p1, true); 
        } 
  
        public async Task<List<HazardDto>> GetHazardRequirementsByPlanIdAsync(Principal p, Guid? safetyplanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanHeaderId", safetyplanHeaderId); 
            var url = "GetHazardRequirementsByPlanId"; 
            return await SendRequestAsync<List<HazardDto>>(url, p1, true); 
        } 
  
        /// <summary>
        /// Adds one HazardDto per call, whereas AddHazardRequirementsForPlan sends a list of
        /// HazardRequirementDto in a single request.
        /// </summary>
        public void AddHazard(Principal p, HazardDto hazard) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "hazard", hazard); 
            var url = "AddHazard"; 
            SendRequest(url, p1, true); 
        } 
  
        public async Task AddHazardAsync(Principal p, HazardDto hazard) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "hazard", hazard); 
            var url = "AddHazard"; 
            await SendRequestAsync(url, p1, true); 
        } 
  
        /// <summary>
        /// The whole list goes as one appended value under "hazards", so a single request carries
        /// every requirement; the list is not checked for null or empty first.
        /// </summary>
        public void AddHazardRequirementsForPlan(Principal p, List<HazardRequirementDto> hazards) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "hazards", hazards); 
            var url = "AddHazardRequirementsForPlan"; 
            SendRequest(url, p1, true); 
        } 
  
        public async Task AddHazardRequirementsForPlanAsync(Principal p, List<HazardRequirementDto> hazards) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "hazards", hazards); 
            var url = "AddHazardRequirementsForPlan"; 
            await SendRequestAsync(url, p1, true); 
        } 
    } 
} 
