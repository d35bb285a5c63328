using System.Collections.Generic;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using GARMEVIO.Users.Client;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.Dtos;
using GARMEVIO.Billing.Contracts.DataSets;
using System;
namespace GARMEVIO.CoreApi.Client
{
    [GeneratedCodeAttribute("RemoteClientGenerator", "1.0.0.0")]
    public class BillingCalcQueueServiceRemote : ApiClientBase, IBillingCalcQueueService
    {
        public BillingCalcQueueServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) 
        {
             ServiceName = "BillingCalcQueueService";
        }
        public void SubmitPostRequest(Principal p, Guid[] costCenterIds, int itemGroupId, DateTime? postTime)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(costCenterIds), costCenterIds);
            AppendContent(contents, nameof(itemGroupId), itemGroupId);
            AppendContent(contents, nameof(postTime), postTime);
            var endpoint = "SubmitPostRequest";
            SendRequest(endpoint, contents);
        }
        public async Task SubmitPostRequestAsync(Principal p, Guid[] costCenterIds, int itemGroupId, DateTime? postTime)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(costCenterIds), costCenterIds);
            AppendContent(contents, nameof(itemGroupId), itemGroupId);
            AppendContent(contents, nameof(postTime), postTime);
            var endpoint = "SubmitPostRequest";
            await SendRequestAsync(endpoint, contents);
        }
        public void AddToolsAndMaterials(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddToolsAndMaterials";
            SendRequest(endpoint, contents);
        }
        public async Task AddToolsAndMaterialsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddToolsAndMaterials";
            await SendRequestAsync(endpoint, contents);
        }
        public void AddMaterials(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddMaterials";
            SendRequest(endpoint, contents);
        }
        public async Task AddMaterialsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddMaterials";
            await SendRequestAsync(endpoint, contents);
        }
        public void AddTools(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddTools";
            SendRequest(endpoint, contents);
        }
        public async Task AddToolsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(cutOffDate), cutOffDate);
            AppendContent(contents, nameof(costCenters), costCenters);
            AppendContent(contents, nameof(locking), locking);
            AppendContent(contents, nameof(batchId), batchId);
            AppendContent(contents, nameof(calcDate), calcDate);
            var endpoint = "AddTools";
            await SendRequestAsync(endpoint, contents);
        }
        public dsBillingCalcStatus GetStatus(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatus";
            return SendRequest<dsBillingCalcStatus>(endpoint, contents);
        }
        public async Task<dsBillingCalcStatus> GetStatusAsync(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatus";
            return await SendRequestAsync<dsBillingCalcStatus>(endpoint, contents);
        }
        public dsBillingCalcStatus GetStatusForCloud(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatusForCloud";
            return SendRequest<dsBillingCalcStatus>(endpoint, contents);
        }
        public async Task<dsBillingCalcStatus> GetStatusForCloudAsync(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatusForCloud";
            return await SendRequestAsync<dsBillingCalcStatus>(endpoint, contents);
        }
        public List<BillingCalcCostCenterDto> GetStatusListForCloud(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatusListForCloud";
            return SendRequest<List<BillingCalcCostCenterDto>>(endpoint, contents);
        }
        public async Task<List<BillingCalcCostCenterDto>> GetStatusListForCloudAsync(Principal p, Guid? stockpointId, byte? status)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(stockpointId), stockpointId);
            AppendContent(contents, nameof(status), status);
            var endpoint = "GetStatusListForCloud";
            return await SendRequestAsync<List<BillingCalcCostCenterDto>>(endpoint, contents);
        }
        public void UpdateCostCenterLocks(Principal p, IEnumerable<Guid> ccIds, bool locking)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(ccIds), ccIds);
            AppendContent(contents, nameof(locking), locking);
            var endpoint = "UpdateCostCenterLocks";
            SendRequest(endpoint, contents);
        }
        public async Task UpdateCostCenterLocksAsync(Principal p, IEnumerable<Guid> ccIds, bool locking)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(ccIds), ccIds);
            AppendContent(contents, nameof(locking), locking);
            var endpoint = "UpdateCostCenterLocks";
            await SendRequestAsync(endpoint, contents);
        }
    }
}
