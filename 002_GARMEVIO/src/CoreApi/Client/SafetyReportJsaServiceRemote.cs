/*
 * Client for ISafetyReportJsaService whose one operation sends only the principal, under the key
 * p, and reads the reply back as a list of JsaBankTemplateDto.
 */
using GARMEVIO.SafetyPlan.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyReportJsaServiceRemote : ApiClientBase, ISafetyReportJsaService
    {
        public SafetyReportJsaServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyReportJsaService";
        }

        /// <summary>
        /// The literal GetJsaBankTemPlateIds, mixed casing included, is what gets sent as the
        /// operation name, independent of the C# method name.
        /// </summary>
        public List<JsaBankTemplateDto> GetJsaBankTemPlateIds(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);

            var method = "GetJsaBankTemPlateIds";
            return SendRequest<List<JsaBankTemplateDto>>(method, contents);
        }

        public async Task<List<JsaBankTemplateDto>> GetJsaBankTemPlateIdsAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);

            var method = "GetJsaBankTemPlateIds";
            return await SendRequestAsync<List<JsaBankTemplateDto>>(method, contents);
        }
    }
}
