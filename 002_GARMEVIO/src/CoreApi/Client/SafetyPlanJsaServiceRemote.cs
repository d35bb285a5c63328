/*
 * Carries the JSA operations of a safety plan through the inherited ApiClientBase members: listing
 * the JSAs of a plan, fetching by id, saving with a frequency, deleting several at once and
 * checking a name. Each method builds a fresh container with GetContents, appends its arguments
 * under fixed keys, and calls SendRequest or SendRequestAsync with the operation name and true.
 * Each synchronous method has an async twin that sends the same keys in the same order, so the two
 * must change together.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.SafetyPlan.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanJsaServiceRemote : ApiClientBase, ISafetyPlanJsaService
    {
        public SafetyPlanJsaServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Sets the inherited ServiceName before any request method can run.
            ServiceName = "SafetyPlanJsaService";
        }


        #region JSA

        /// <summary>
        ///  get all saved jsa's
        /// </summary>
        public List<SafetyPlanJSADto> GetAllJsa(Principal p, Guid SafetyPlanHeaderId)
        {
            // The key "SafetyPlanHeaderId" starts with a capital S, matching the parameter name.
            // Key strings are sent exactly as written, so they differ in case from the keys the
            // contractor and PPE clients use.
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "SafetyPlanHeaderId", SafetyPlanHeaderId);
            var url = "GetAllJsa";
            return SendRequest<List<SafetyPlanJSADto>>(url, p1, true);
        }

        /// <summary>
        ///  get all saved jsa's
        /// </summary>
        public async Task<List<SafetyPlanJSADto>> GetAllJsaAsync(Principal p, Guid SafetyPlanHeaderId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "SafetyPlanHeaderId", SafetyPlanHeaderId);
            var url = "GetAllJsa";
            return await SendRequestAsync<List<SafetyPlanJSADto>>(url, p1, true);
        }

        /// <summary>
        ///  get a jsa by id
        /// </summary>
        public List<SafetyPlanJSADto> GetJsa(Principal p, Guid SafetyPlanHeaderId, Guid SafetyPlanJSAId)
        {
            // Both the plan header id and the JSA id are appended, and SendRequest is asked for a
            // List<SafetyPlanJSADto>, so callers receive a list even when they look up a single
            // id.
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "SafetyPlanHeaderId", SafetyPlanHeaderId);
            AppendContent(p1, "SafetyPlanJSAId", SafetyPlanJSAId);
            var url = "GetJsa";
            return SendRequest<List<SafetyPlanJSADto>>(url, p1, true);
        }

        /// <summary>
        ///  get a jsa by id
        /// </summary>
        public async Task<List<SafetyPlanJSADto>> GetJsaAsync(Principal p, Guid SafetyPlanHeaderId, Guid SafetyPlanJSAId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "SafetyPlanHeaderId", SafetyPlanHeaderId);
            AppendContent(p1, "SafetyPlanJSAId", SafetyPlanJSAId);
            var url = "GetJsa";
            return await SendRequestAsync<List<SafetyPlanJSADto>>(url, p1, true);
        }

        /// <summary>
        /// The JSA and its FrequencyDto are appended as two values of one request, in the same way
        /// SaveSafetyForm sends a form with its frequency.
        /// </summary>
        public void SaveJsa(Principal p, SafetyPlanJSADto safetyPlanJSA, FrequencyDto frequency)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanJSA", safetyPlanJSA);
            AppendContent(p1, "frequency", frequency);
            var url = "SaveJsa";
            SendRequest(url, p1, true);
        }

        public async Task SaveJsaAsync(Principal p, SafetyPlanJSADto safetyPlanJSA, FrequencyDto frequency)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanJSA", safetyPlanJSA);
            AppendContent(p1, "frequency", frequency);
            var url = "SaveJsa";
            await SendRequestAsync(url, p1, true);
        }

        /// <summary>
        /// Despite the singular parameter name, a list of ids is sent as one value, so one request
        /// can cover several JSAs; the list is not checked for null or empty here.
        /// </summary>
        public void DeleteJsa(Principal p, List<Guid> safetyPlanJsaId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanJsaId", safetyPlanJsaId);
            var url = "DeleteJsa";
            SendRequest(url, p1, true);
        }

        public async Task DeleteJsaAsync(Principal p, List<Guid> safetyPlanJsaId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanJsaId", safetyPlanJsaId);
            var url = "DeleteJsa";
            await SendRequestAsync(url, p1, true);
        }

        /// <summary>
        /// Uses "principal" as the key instead of "p", as CheckFormNameExist does; the full DTO is
        /// sent and the bool that comes back is returned unchanged.
        /// </summary>
        public bool CheckJsaNameExist(Principal principal, SafetyPlanJSADto safetyPlanJSA)
        {
            var p1 = GetContents();
            AppendContent(p1, "principal", principal);
            AppendContent(p1, "safetyPlanJSA", safetyPlanJSA);
            var url = "CheckJsaNameExist";
            return SendRequest<bool>(url, p1, true);
        }

        /// <summary>
        /// Must append the same keys as CheckJsaNameExist so that both paths send the same content.
        /// </summary>
        public async Task<bool> CheckJsaNameExistAsync(Principal principal, SafetyPlanJSADto safetyPlanJSA)
        {
            var p1 = GetContents();
            AppendContent(p1, "principal", principal);
            AppendContent(p1, "safetyPlanJSA", safetyPlanJSA);
            var url = "CheckJsaNameExist";
            return await SendRequestAsync<bool>(url, p1, true);
        }

        #endregion
    }
}
