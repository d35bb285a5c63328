/*
 * Client-side proxy for a remote charts service whose chart actions come back as DataSet objects,
 * alongside two actions that return a single value. Each method starts from GetContents(), adds
 * one entry per argument with AppendContent under a literal key, names the action, and passes
 * these to a base-class send helper. Chart actions use SendRequestReturnDataSet, while
 * GetPercentFilledAllTime and GetValueLost use the generic SendRequest with object and decimal.
 * Every action has a synchronous and an awaitable method that build the same request. Many action
 * strings match ChartsCloudServiceRemote, but here they go out under a different ServiceName and
 * are read as DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Holds no fields of its own; all request state comes from the arguments and the base class.
    /// </summary>
    public class ChartsServiceRemote : ApiClientBase, IChartsService
    {
        /// <summary>
        /// URL and token go straight to the base class; this class never reads them.
        /// </summary>
        public ChartsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Set once here and not changed by any method in this class, so every action below is
            // sent under this name.
            ServiceName = "ChartsService";
        }
        /// <summary>
        /// Sends only the principal under key p and returns the reply through
        /// SendRequestReturnDataSet rather than the generic SendRequest.
        /// </summary>
        public DataSet TotalValueOfPOsByVendor(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "TotalValueOfPOsByVendor";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin with the same key and action string; editing one of the pair without the
        /// other would make them send different requests.
        /// </summary>
        public async Task<DataSet> TotalValueOfPOsByVendorAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "TotalValueOfPOsByVendor";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// Principal-only request; it, PercentOfPickTicketLinesFilled and UniquePOsByVendor differ
        /// only in their action strings.
        /// </summary>
        public DataSet OverdueWorkOrdersByCategory(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "OverdueWorkOrdersByCategory";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> OverdueWorkOrdersByCategoryAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "OverdueWorkOrdersByCategory";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// costType is nullable here and reaches AppendContent unchanged, with no default put in
        /// for null; AssetValueByCategory below takes a non-nullable cost type plus a scope.
        /// </summary>
        public DataSet AssetValueByAssignment(Principal p, AssetType assetType, CostType? costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByAssignment";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        /// <summary>
        /// Same nullable costType handling as the synchronous version.
        /// </summary>
        public async Task<DataSet> AssetValueByAssignmentAsync(Principal p, AssetType assetType, CostType? costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByAssignment";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// Sends four entries, p, assetType, scope and costType, where costType always holds a
        /// value since its type is not nullable.
        /// </summary>
        public DataSet AssetValueByCategory(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "scope", scope);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByCategory";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> AssetValueByCategoryAsync(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "scope", scope);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByCategory";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        public DataSet PercentOfPickTicketLinesFilled(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "PercentOfPickTicketLinesFilled";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> PercentOfPickTicketLinesFilledAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "PercentOfPickTicketLinesFilled";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// Unlike the chart actions, the reply is read through the generic SendRequest as a plain
        /// object, so callers must cast or inspect it themselves.
        /// </summary>
        public object GetPercentFilledAllTime(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "GetPercentFilledAllTime";
            return this.SendRequest<object>(action, nameValueCollection, true);
        }
        public async Task<object> GetPercentFilledAllTimeAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "GetPercentFilledAllTime";
            return await this.SendRequestAsync<object>(action, nameValueCollection, true);
        }
        /// <summary>
        /// The id list is passed whole as one entry and is not copied or checked here, so an empty
        /// or null list is sent as given.
        /// </summary>
        public DataSet TransferCountByAssignee(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByAssignee";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> TransferCountByAssigneeAsync(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByAssignee";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// Same key and list handling as TransferCountByAssignee; only the action string differs.
        /// </summary>
        public DataSet TransferCountByCategory(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByCategory";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin of TransferCountByCategory.
        /// </summary>
        public async Task<DataSet> TransferCountByCategoryAsync(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByCategory";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        public DataSet UniquePOsByVendor(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "UniquePOsByVendor";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> UniquePOsByVendorAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "UniquePOsByVendor";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// Adds assetType after the principal, with no cost type or scope.
        /// </summary>
        public DataSet ValueOfAssetsLost(Principal p, AssetType assetType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            var action = "ValueOfAssetsLost";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        public async Task<DataSet> ValueOfAssetsLostAsync(Principal p, AssetType assetType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            var action = "ValueOfAssetsLost";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
        /// <summary>
        /// One of two value-returning actions here: this method does not trim monthYear to a month,
        /// so the whole DateTime, day and time included, goes to AppendContent.
        /// </summary>
        public decimal GetValueLost(Principal p, DateTime monthYear)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "monthYear", monthYear);
            var action = "GetValueLost";
            // The decimal generic argument makes the reply come back as a single number instead of
            // a DataSet.
            return this.SendRequest<decimal>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin of GetValueLost with the same two entries.
        /// </summary>
        public async Task<decimal> GetValueLostAsync(Principal p, DateTime monthYear)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "monthYear", monthYear);
            var action = "GetValueLost";
            return await this.SendRequestAsync<decimal>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Principal-only DataSet request, like TotalValueOfPOsByVendor; the cloud client sends the
        /// same action string but reads ChartDto items.
        /// </summary>
        public DataSet AvgHoursForHandlingServiceRequests(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "AvgHoursForHandlingServiceRequests";
            return SendRequestReturnDataSet(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin; like every async method here, it adds no work beyond awaiting the
        /// DataSet helper.
        /// </summary>
        public async Task<DataSet> AvgHoursForHandlingServiceRequestsAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "AvgHoursForHandlingServiceRequests";
            return await SendRequestReturnDataSetAsync(action, nameValueCollection, true);
        }
    }
}
