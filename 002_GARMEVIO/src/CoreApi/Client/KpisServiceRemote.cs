/*
 * Forwards dashboard KPI queries to a remote service by operation name. Each public method builds
 * a content dictionary from GetContents and adds every argument under a key spelled like its
 * parameter. It then hands that dictionary, an operation-name string and true to one of the base
 * class's send helpers. The sync and async form of each query use the same name and keys and
 * differ only in the helper they call. DataSet results go through the dedicated DataSet helper,
 * while object and decimal results go through the generic helper typed by the return. The only
 * value this class sets is ServiceName, fixed in the constructor.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class KpisServiceRemote : ApiClientBase, IKpisService
    {
        /// <summary>
        /// Hands both providers straight to ApiClientBase; this class never reads them itself.
        /// </summary>
        public KpisServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Assigned in the constructor body, after the base constructor has finished, so the
            // name is set before any request method on the instance can run.
            ServiceName = "KpisService";
        }
        /// <summary>
        /// upperBound goes to AppendContent even when it is null, so the null case is left to the
        /// base rather than skipped here. The result comes back untyped as object, and callers must
        /// cast it themselves.
        /// </summary>
        public object AverageAgeOfOverduePOs(Principal p, DateTime? upperBound)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "upperBound", upperBound);
            // The operation name is a string literal, not nameof, so renaming this C# method
            // leaves the name sent unchanged.
            var methodName = "AverageAgeOfOverduePOs";
            return SendRequest<object>(methodName, dict, true);
        }
        /// <summary>
        /// Builds the same content as AverageAgeOfOverduePOs and awaits the async helper. Because
        /// the method is async, any exception from the request surfaces when the returned task is
        /// awaited, not at the call.
        /// </summary>
        public async Task<object> AverageAgeOfOverduePOsAsync(Principal p, DateTime? upperBound)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "upperBound", upperBound);
            var methodName = "AverageAgeOfOverduePOs";
            return await SendRequestAsync<object>(methodName, dict, true);
        }
        /// <summary>
        /// Same arguments and keys as AverageAgeOfOverduePOs; only the operation-name string
        /// differs.
        /// </summary>
        public object AverageAgeOfOverdueWOs(Principal p, DateTime? upperBound)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "upperBound", upperBound);
            var methodName = "AverageAgeOfOverdueWOs";
            return SendRequest<object>(methodName, dict, true);
        }
        public async Task<object> AverageAgeOfOverdueWOsAsync(Principal p, DateTime? upperBound)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "upperBound", upperBound);
            var methodName = "AverageAgeOfOverdueWOs";
            return await SendRequestAsync<object>(methodName, dict, true);
        }
        /// <summary>
        /// Sends only the principal. The result is fetched through SendRequestReturnDataSet rather
        /// than SendRequest&lt;DataSet&gt;, and every DataSet-returning query in this class does
        /// the same.
        /// </summary>
        public DataSet MaterialsShrinkage(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "MaterialsShrinkage";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> MaterialsShrinkageAsync(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "MaterialsShrinkage";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
        /// <summary>
        /// Despite the Number prefix, the count comes back wrapped in a DataSet, not as a scalar.
        /// </summary>
        public DataSet NumberOfPendingServiceRequests(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "NumberOfPendingServiceRequests";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> NumberOfPendingServiceRequestsAsync(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "NumberOfPendingServiceRequests";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
        public DataSet NumberOfWorkOrdersCreated(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "NumberOfWorkOrdersCreated";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> NumberOfWorkOrdersCreatedAsync(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "NumberOfWorkOrdersCreated";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
        /// <summary>
        /// The single decimal is read through the generic helper typed as decimal, unlike the
        /// DataSet queries around it.
        /// </summary>
        public decimal ToolsByReturnDate_Get(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "ToolsByReturnDate_Get";
            return SendRequest<decimal>(methodName, dict, true);
        }
        public async Task<decimal> ToolsByReturnDate_GetAsync(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "ToolsByReturnDate_Get";
            return await SendRequestAsync<decimal>(methodName, dict, true);
        }
        /// <summary>
        /// The assetKind enum value is appended as is, after p; how it is encoded is left to
        /// AppendContent.
        /// </summary>
        public DataSet ToolsRetired(Principal p, AssetKind assetKind)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetKind", assetKind);
            var methodName = "ToolsRetired";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> ToolsRetiredAsync(Principal p, AssetKind assetKind)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetKind", assetKind);
            var methodName = "ToolsRetired";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
        /// <summary>
        /// Each of the three enum selectors goes under its own key next to p, so a caller must
        /// supply all of them. The combination yields one decimal.
        /// </summary>
        public decimal TotalAssetValueTypeInOut_Get(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetType", assetType);
            AppendContent(dict, "scope", scope);
            AppendContent(dict, "costType", costType);
            var methodName = "TotalAssetValueTypeInOut_Get";
            return SendRequest<decimal>(methodName, dict, true);
        }
        /// <summary>
        /// Appends the same four keys in the same order as the synchronous form before awaiting the
        /// request.
        /// </summary>
        public async Task<decimal> TotalAssetValueTypeInOut_GetAsync(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetType", assetType);
            AppendContent(dict, "scope", scope);
            AppendContent(dict, "costType", costType);
            var methodName = "TotalAssetValueTypeInOut_Get";
            return await SendRequestAsync<decimal>(methodName, dict, true);
        }
        /// <summary>
        /// Takes exactly the same arguments as ToolsRetired; the two differ only in the operation
        /// name sent.
        /// </summary>
        public DataSet TotalValueOfTransfers(Principal p, AssetKind assetKind)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetKind", assetKind);
            var methodName = "TotalValueOfTransfers";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> TotalValueOfTransfersAsync(Principal p, AssetKind assetKind)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "assetKind", assetKind);
            var methodName = "TotalValueOfTransfers";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
        /// <summary>
        /// No period bounds are passed in; p is the only argument sent.
        /// </summary>
        public DataSet ValueOfItemsReceivedInPeriod(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "ValueOfItemsReceivedInPeriod";
            return SendRequestReturnDataSet(methodName, dict, true);
        }
        public async Task<DataSet> ValueOfItemsReceivedInPeriodAsync(Principal p)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            var methodName = "ValueOfItemsReceivedInPeriod";
            return await SendRequestReturnDataSetAsync(methodName, dict, true);
        }
    }
}
