/*
 * Remote client with a single operation. It sends the Principal and a KpiListName under the keys
 * "p" and "kpiListName" as the "GetKpis" operation and reads back a list of KpiDto, in blocking
 * and awaitable forms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.CoreApi;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class KpiCloudServiceRemote : ApiClientBase, IKpiCloudService
    {
        public KpiCloudServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) => ServiceName = "KpiCloudService";

        /// <summary>
        /// kpiListName is handed to AppendContent as is, the same path every other argument in
        /// these clients takes.
        /// </summary>
        public List<KpiDto> GetKpis(Principal p, KpiListName kpiListName)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "kpiListName", kpiListName); var method = "GetKpis";
            return SendRequest<List<KpiDto>>(method, contents,  true);
        }
        public async Task<List<KpiDto>> GetKpisAsync(Principal p, KpiListName kpiListName)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "kpiListName", kpiListName); var method = "GetKpis";
            return await SendRequestAsync<List<KpiDto>>(method, contents,  true);
        }
    }
}
