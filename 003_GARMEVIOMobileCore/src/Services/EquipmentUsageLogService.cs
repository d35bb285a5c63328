/*
 * Fetches pages of hourly equipment usage records from the billinghourly endpoints and saves a
 * usage entry back. Reads send paging parameters through GetHttp, then map the DTO results to view
 * models while keeping the server's paging fields. Writes post the model and return the server's
 * string reply.
 */
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto.EquipmentUsageLog;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class EquipmentUsageLogService : BaseService
    {
        public async Task<PagedResultSet<EquipmentUsageLogSummaryModel>> GetEquipmentLogUsage(int page = 1, int pageSize = 25)
        {
            var data = CreateParams(page, pageSize);

            var url = "billinghourly/BillingHourlyUsageList";
            var result = await GetHttp<PagedResultSet<EquipmentUsageLogSummaryDto>>(url, data);

            // With no response body there is no page, so callers get null rather than an empty
            // set.
            if (result?.Response == null)
                return null;

            return new PagedResultSet<EquipmentUsageLogSummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = DataMapper.Map(result.Response.Results),
            };
        }

        public async Task<string> SaveEquipmentUsage(EquipmentUsageLogModel model)
        {
            var result = await PostHttp<string>("billinghourly/SaveAndUpdate", null, model);

            if (result?.Response == null)
                return null;

            return result.Response;
        }
    }
}
