/*
 * Forwards the stock, cost, purchase and stockpoint-vendor operations of IProductService to the
 * remote ProductService through ApiClientBase. Every method, blocking or awaitable, follows one
 * path: create contents with GetContents, append the principal first and then each further
 * argument under its own parameter name, set the action to the IProductService member name, and
 * pass both to the base send method. Read operations use the generic send overloads typed to the
 * expected result, such as List<StockInfo> or CostInfo. Save operations use the non-generic ones
 * and return nothing. No state beyond ServiceName, set in the constructor, is kept between calls.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using GARMEVIO.Stock.Contracts;
    using GARMEVIO.Users.Client;

    public class ProductServiceRemote : ApiClientBase, IProductService
    {
        public ProductServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Fixed in the constructor, so all requests from this instance carry the same service
            // name.
            ServiceName = "ProductService";
        }

        public List<StockInfo> GetStockInfoList(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            // masterId and currentStockpointId are appended as Guid values under the keys
            // "masterId" and "currentStockpointId"; swapping the two arguments at a call site is
            // not caught by the compiler, since both share one type.
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            // nameof yields "GetStockInfoList" for both this and the async variant, so the two
            // send the same action.
            const string Action = nameof(IProductService.GetStockInfoList);
            return SendRequest<List<StockInfo>>(Action, contents);
        }
        
        public async Task<List<StockInfo>> GetStockInfoListAsync(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            const string Action = nameof(IProductService.GetStockInfoList);
            return await SendRequestAsync<List<StockInfo>>(Action, contents);
        }

        public void SaveStockInfoList(Principal principal, List<StockInfo> stockInfoList)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(stockInfoList), stockInfoList);
            const string Action = nameof(IProductService.SaveStockInfoList);
            // The non-generic SendRequest is used because the interface method returns void; any
            // result the service sends back is not read here.
            SendRequest(Action, contents);
        }
        
        public async Task SaveStockInfoListAsync(Principal principal, List<StockInfo> stockInfoList)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(stockInfoList), stockInfoList);
            const string Action = nameof(IProductService.SaveStockInfoList);
            // Awaited so that the Task returned to the caller completes only after the send
            // completes, and any exception from the send surfaces on that Task.
            await SendRequestAsync(Action, contents);
        }

        public CostInfo GetCostInfo(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            const string Action = nameof(IProductService.GetCostInfo);
            // The result is typed as a single CostInfo, unlike the list results of the stock and
            // purchase reads that take the same three arguments.
            return SendRequest<CostInfo>(Action, contents);
        }
        
        public async Task<CostInfo> GetCostInfoAsync(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            const string Action = nameof(IProductService.GetCostInfo);
            return await SendRequestAsync<CostInfo>(Action, contents);
        }

        public void SaveCostInfo(Principal principal, CostInfo costInfo)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            // The whole CostInfo object is appended as one value under the key "costInfo".
            AppendContent(contents, nameof(costInfo), costInfo);
            const string Action = nameof(IProductService.SaveCostInfo);
            SendRequest(Action, contents);
        }
        
        public async Task SaveCostInfoAsync(Principal principal, CostInfo costInfo)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(costInfo), costInfo);
            const string Action = nameof(IProductService.SaveCostInfo);
            await SendRequestAsync(Action, contents);
        }

        public List<PurchaseInfo> GetPurchaseInfoList(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            const string Action = nameof(IProductService.GetPurchaseInfoList);
            return SendRequest<List<PurchaseInfo>>(Action, contents);
        }
        
        public async Task<List<PurchaseInfo>> GetPurchaseInfoListAsync(Principal principal, Guid masterId, Guid currentStockpointId)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(currentStockpointId), currentStockpointId);
            const string Action = nameof(IProductService.GetPurchaseInfoList);
            // Same keys, key order and action as the blocking form above; only the send is
            // awaited.
            return await SendRequestAsync<List<PurchaseInfo>>(Action, contents);
        }

        public void SaveStockpointVendors(Principal principal, Guid masterId, Dictionary<Guid, Guid?> stockpointVendors)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            // The dictionary is keyed by Guid with nullable Guid values, so an entry whose value
            // is null is legal and is appended along with the others.
            AppendContent(contents, nameof(stockpointVendors), stockpointVendors);
            const string Action = nameof(IProductService.SaveStockpointVendors);
            SendRequest(Action, contents);
        }
        
        public async Task SaveStockpointVendorsAsync(Principal principal, Guid masterId, Dictionary<Guid, Guid?> stockpointVendors)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(principal), principal);
            AppendContent(contents, nameof(masterId), masterId);
            AppendContent(contents, nameof(stockpointVendors), stockpointVendors);
            const string Action = nameof(IProductService.SaveStockpointVendors);
            await SendRequestAsync(Action, contents);
        }
    }
}
