/*
 * Exposes the contractor operations of a safety plan to callers of ISafetyPlanContractorsService
 * by turning each call into a request made through the inherited ApiClientBase members. Every
 * method follows the same path: GetContents creates a fresh container, AppendContent adds each
 * argument under a fixed key string, and SendRequest or SendRequestAsync is called with the
 * operation name, that container and true. Each operation has a synchronous and an awaitable form
 * that append the same keys in the same order, so a change to one should be made to its partner as
 * well.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.SafetyPlan.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanContractorsServiceRemote: ApiClientBase, ISafetyPlanContractorsService
    {
        public SafetyPlanContractorsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is set on the inherited member here, so it is in place before any
            // request method runs; the methods below supply only an operation name and their
            // arguments.
            ServiceName = "SafetyPlanContractorsService";
        }

        /// <summary>
        /// Appends the principal under "p" and then the plan header id, and asks SendRequest for a
        /// List&lt;SafetyPlanContractorsDto&gt;; whatever SendRequest yields is returned with no
        /// further checks.
        /// </summary>
        public List<SafetyPlanContractorsDto> GetAllContractorsByPlanId(Principal p, Guid safetyPlanHeaderId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId);
            var url = "GetAllContractorsByPlanId";
            return SendRequest<List<SafetyPlanContractorsDto>>(url, p1, true);
        }

        public async Task<List<SafetyPlanContractorsDto>> GetAllContractorsByPlanIdAsync(Principal p, Guid safetyPlanHeaderId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId);
            var url = "GetAllContractorsByPlanId";
            return await SendRequestAsync<List<SafetyPlanContractorsDto>>(url, p1, true);
        }

        /// <summary>
        /// Sends both the plan header id and the contractor id in one request. The key
        /// "safetyplanContractorId" has a lowercase "plan", unlike "safetyPlanHeaderId", and both
        /// strings are passed exactly as written.
        /// </summary>
        public SafetyPlanContractorsDto GetContractorById(Principal p, Guid safetyPlanHeaderId, Guid safetyplanContractorId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(p1, "safetyplanContractorId", safetyplanContractorId);
            var url = "GetContractorById";
            return SendRequest<SafetyPlanContractorsDto>(url, p1, true);
        }

        public async Task<SafetyPlanContractorsDto> GetContractorByIdAsync(Principal p, Guid safetyPlanHeaderId, Guid safetyplanContractorId)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanHeaderId", safetyPlanHeaderId);
            AppendContent(p1, "safetyplanContractorId", safetyplanContractorId);
            var url = "GetContractorById";
            return await SendRequestAsync<SafetyPlanContractorsDto>(url, p1, true);
        }

        /// <summary>
        /// The whole id list goes as a single appended value, so one call covers any number of
        /// contractors. Nothing here checks the list for null or empty, and the non-generic
        /// SendRequest is used because no result is returned.
        /// </summary>
        public void DeleteContractors(Principal p, List<Guid> safetyplanContractorIds)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyplanContractorIds", safetyplanContractorIds);
            var url = "DeleteContractors";
            SendRequest(url, p1, true);
        }

        public async Task DeleteContractorsAsync(Principal p, List<Guid> safetyplanContractorIds)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyplanContractorIds", safetyplanContractorIds);
            var url = "DeleteContractors";
            await SendRequestAsync(url, p1, true);
        }

        /// <summary>
        /// The full DTO is appended as one value under "safetyPlanContractors", and the method
        /// returns nothing to the caller.
        /// </summary>
        public void SaveContractorDetails(Principal p, SafetyPlanContractorsDto safetyPlanContractors)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanContractors", safetyPlanContractors);
            var url = "SaveContractorDetails";
            SendRequest(url, p1, true);
        }

        public async Task SaveContractorDetailsAsync(Principal p, SafetyPlanContractorsDto safetyPlanContractors)
        {
            var p1 = GetContents();
            AppendContent(p1, "p", p);
            AppendContent(p1, "safetyPlanContractors", safetyPlanContractors);
            var url = "SaveContractorDetails";
            await SendRequestAsync(url, p1, true);
        }
    }
}
