/*
 * Exposes the safety plan form operations of ISafetyPlanFormService through requests built with
 * the inherited ApiClientBase members. Each method asks GetContents for a new container, appends
 * its arguments under named keys, and passes the operation name, the container and true to
 * SendRequest or its async form; queries return the typed result. The operations cover the
 * checklist, saving a form together with its frequency and user cross-references, fetching forms
 * by plan or by id, deleting several forms at once and checking whether a form name exists.
 * Synchronous and async variants append identical keys, so the two must be kept in step.
 */
using System; 
using System.Collections.Generic; 
using System.Threading.Tasks; 
using GARMEVIO.SafetyPlan.Contracts; 
using GARMEVIO.Users.Client; 
  
namespace GARMEVIO.CoreApi.Client 
{ 
    public class SafetyPlanFormServiceRemote: ApiClientBase, ISafetyPlanFormService 
    { 
        public SafetyPlanFormServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        { 
            // Sets the inherited ServiceName in the constructor, so it is in place before any
            // request method runs.
            ServiceName = "SafetyPlanFormService"; 
        } 
  
        /// <summary>
        /// Only the principal is sent, because the checklist query takes no plan or form id.
        /// </summary>
        public List<FormCheckListDto> GetFormCheckList(Principal p) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            var url = "GetFormCheckList"; 
            return SendRequest<List<FormCheckListDto>>(url, p1, true); 
        } 
  
        public async Task<List<FormCheckListDto>> GetFormCheckListAsync(Principal p) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            var url = "GetFormCheckList"; 
            return await SendRequestAsync<List<FormCheckListDto>>(url, p1, true); 
        } 
  
        /// <summary>
        /// The form, its frequency and the user cross-reference list are appended as three separate
        /// values of one request, so they travel together in a single call rather than in one
        /// request each.
        /// </summary>
        public void SaveSafetyForm(Principal p, SafetyPlanFormDto form, FrequencyDto frequency, List<SafetyPlanFormUserXRef> formUsers) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "form", form); 
            AppendContent(p1, "frequency", frequency); 
            AppendContent(p1, "formUsers", formUsers); 
            var url = "SaveSafetyForm"; 
            SendRequest(url, p1, true); 
        } 
  
        public async Task SaveSafetyFormAsync(Principal p, SafetyPlanFormDto form, FrequencyDto frequency, List<SafetyPlanFormUserXRef> formUsers) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "form", form); 
            AppendContent(p1, "frequency", frequency); 
            AppendContent(p1, "formUsers", formUsers); 
            var url = "SaveSafetyForm"; 
            await SendRequestAsync(url, p1, true); 
        } 
  
        /// <summary>
        /// The key here is "SafetyplanHeaderId", with a capital S and a lowercase "plan", matching
        /// the parameter name. The contractor and PPE clients use "safetyPlanHeaderId", and key
        /// strings are sent exactly as written.
        /// </summary>
        public List<SafetyPlanFormDto> GetSafetyForms(Principal p, Guid SafetyplanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "SafetyplanHeaderId", SafetyplanHeaderId); 
            var url = "GetSafetyForms"; 
            return SendRequest<List<SafetyPlanFormDto>>(url, p1, true); 
        } 
  
        public async Task<List<SafetyPlanFormDto>> GetSafetyFormsAsync(Principal p, Guid SafetyplanHeaderId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "SafetyplanHeaderId", SafetyplanHeaderId); 
            var url = "GetSafetyForms"; 
            return await SendRequestAsync<List<SafetyPlanFormDto>>(url, p1, true); 
        } 
  
        /// <summary>
        /// Unlike GetSafetyForms, this takes only the form id and no plan header id, and it asks
        /// SendRequest for a single SafetyPlanFormDto.
        /// </summary>
        public SafetyPlanFormDto GetSafetyForm(Principal p, Guid safetyplanFormId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanFormId", safetyplanFormId); 
            var url = "GetSafetyForm"; 
            return SendRequest<SafetyPlanFormDto>(url, p1, true); 
        } 
  
        public async Task<SafetyPlanFormDto> GetSafetyFormAsync(Principal p, Guid safetyplanFormId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanFormId", safetyplanFormId); 
            var url = "GetSafetyForm"; 
            return await SendRequestAsync<SafetyPlanFormDto>(url, p1, true); 
        } 
  
        /// <summary>
        /// All ids go in one appended list, so one request deletes any number of forms; nothing
        /// here checks the list for null or empty before sending.
        /// </summary>
        public void DeleteSafetyForm(Principal p, List<Guid> safetyplanFormIds) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanFormIds", safetyplanFormIds); 
            var url = "DeleteSafetyForm"; 
            SendRequest(url, p1, true); 
        } 
  
        public async Task DeleteSafetyFormAsync(Principal p, List<Guid> safetyplanFormIds) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "p", p); 
            AppendContent(p1, "safetyplanFormIds", safetyplanFormIds); 
            var url = "DeleteSafetyForm"; 
            await SendRequestAsync(url, p1, true); 
        } 
  
        /// <summary>
        /// This method and CheckFormNameExist append the principal under "principal" rather than
        /// the "p" key used by the other methods of this class, so that key must stay as written.
        /// </summary>
        public List<SafetyPlanFormUserXRef> GetFormUsersXRef(Principal principal, Guid safetyplanFormId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "principal", principal); 
            AppendContent(p1, "safetyplanFormId", safetyplanFormId); 
            var url = "GetFormUsersXRef"; 
            return SendRequest<List<SafetyPlanFormUserXRef>>(url, p1, true); 
        } 
  
        public async Task<List<SafetyPlanFormUserXRef>> GetFormUsersXRefAsync(Principal principal, Guid safetyplanFormId) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "principal", principal); 
            AppendContent(p1, "safetyplanFormId", safetyplanFormId); 
            var url = "GetFormUsersXRef"; 
            return await SendRequestAsync<List<SafetyPlanFormUserXRef>>(url, p1, true); 
        } 
  
        /// <summary>
        /// Sends the whole form DTO rather than just its name and asks SendRequest for a bool,
        /// which is passed straight back to the caller.
        /// </summary>
        public bool CheckFormNameExist(Principal principal, SafetyPlanFormDto safetyPlanForm) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "principal", principal); 
            AppendContent(p1, "safetyPlanForm", safetyPlanForm); 
            var url = "CheckFormNameExist"; 
            return SendRequest<bool>(url, p1, true); 
        } 
  
        /// <summary>
        /// Appends the same "principal" and "safetyPlanForm" keys as CheckFormNameExist, so both
        /// variants send the same content.
        /// </summary>
        public async Task<bool> CheckFormNameExistAsync(Principal principal, SafetyPlanFormDto safetyPlanForm) 
        { 
            var p1 = GetContents(); 
            AppendContent(p1, "principal", principal); 
            AppendContent(p1, "safetyPlanForm", safetyPlanForm); 
            var url = "CheckFormNameExist"; 
            return await SendRequestAsync<bool>(url, p1, true); 
        } 
    } 
} 
