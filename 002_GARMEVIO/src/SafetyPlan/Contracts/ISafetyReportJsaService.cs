/*
 * A single lookup, blocking and Task-returning, yields a list of JsaBankTemplateDto from only the
 * caller's Principal.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyReportJsaService
    {
        List<JsaBankTemplateDto> GetJsaBankTemPlateIds(Principal p);
        Task<List<JsaBankTemplateDto>> GetJsaBankTemPlateIdsAsync(Principal p);
    }
}
