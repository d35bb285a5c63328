/*
 * Client for ISafetyPlanUserService that forwards its single operation to the remote
 * SafetyPlanUserService: the principal and plan header id are packed under p and headerId, sent
 * under the operation name GetCreatedOrLastModifiedByDetailsForPlan, and the reply is read back as
 * a UserInfoDto.
 */
using GARMEVIO.SafetyPlan.Contracts;
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;
namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanUserServiceRemote : ApiClientBase, ISafetyPlanUserService
    {
        public SafetyPlanUserServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyPlanUserService";
        }

        /// <summary>
        /// The sync and async versions send identical content; keep both key strings and the
        /// operation name in step when editing either one.
        /// </summary>
        public UserInfoDto GetCreatedOrLastModifiedByDetailsForPlan(Principal p, Guid headerId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "headerId", headerId);

            var method = "GetCreatedOrLastModifiedByDetailsForPlan";
            return SendRequest<UserInfoDto>(method, contents);
        }

        public async Task<UserInfoDto> GetCreatedOrLastModifiedByDetailsForPlanAsync(Principal p, Guid headerId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "headerId", headerId);

            var method = "GetCreatedOrLastModifiedByDetailsForPlan";
            return await SendRequestAsync<UserInfoDto>(method, contents);
        }
    }
}
