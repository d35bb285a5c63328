using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Dashboards.Contracts
{
    /// <summary>
    /// Each chart comes as a blocking method and an Async twin with the same parameters and result,
    /// so a change to one signature has to be made to its twin as well.
    /// </summary>
    public interface IChartsService
    {
        // Total Value Of POs By Vendor

        DataSet TotalValueOfPOsByVendor(Principal p);

        Task<DataSet> TotalValueOfPOsByVendorAsync(Principal p);

        // Overdue WorkOrders By Category

        DataSet OverdueWorkOrdersByCategory(Principal p);

        Task<DataSet> OverdueWorkOrdersByCategoryAsync(Principal p);

        // Asset Value by Assignment

        DataSet AssetValueByAssignment(Principal p, AssetType assetType, CostType? costType);

        Task<DataSet> AssetValueByAssignmentAsync(Principal p, AssetType assetType, CostType? costType);

        // Asset Value By Category

        DataSet AssetValueByCategory(Principal p, AssetType assetType, Scope scope, CostType costType);

        Task<DataSet> AssetValueByCategoryAsync(Principal p, AssetType assetType, Scope scope, CostType costType);

        // Percent Of Pick Ticket Lines Filled

        DataSet PercentOfPickTicketLinesFilled(Principal p);

        Task<DataSet> PercentOfPickTicketLinesFilledAsync(Principal p);

        /// <summary>
        /// Returns object rather than a typed value, so callers have to check the type and handle
        /// null or DBNull themselves.
        /// </summary>
        object GetPercentFilledAllTime(Principal p);

        Task<object> GetPercentFilledAllTimeAsync(Principal p);

        // Transfer Count By Assignee

        DataSet TransferCountByAssignee(Principal p, List<Guid> visibleStockpointIds);

        Task<DataSet> TransferCountByAssigneeAsync(Principal p, List<Guid> visibleStockpointIds);

        // Transfer Count By Category

        DataSet TransferCountByCategory(Principal p, List<Guid> visibleStockpointIds);

        Task<DataSet> TransferCountByCategoryAsync(Principal p, List<Guid> visibleStockpointIds);

        // Unique POs By Vendor

        DataSet UniquePOsByVendor(Principal p);

        Task<DataSet> UniquePOsByVendorAsync(Principal p);

        // Value Of Assets Lost

        DataSet ValueOfAssetsLost(Principal p, AssetType assetType);

        Task<DataSet> ValueOfAssetsLostAsync(Principal p, AssetType assetType);

        /// <summary>
        /// Takes a DateTime for the month, and returns a single decimal rather than a DataSet.
        /// </summary>
        decimal GetValueLost(Principal p, DateTime monthYear);

        Task<decimal> GetValueLostAsync(Principal p, DateTime monthYear);

        // Avg Hours For Handling Service Requests

        DataSet AvgHoursForHandlingServiceRequests(Principal p);

        Task<DataSet> AvgHoursForHandlingServiceRequestsAsync(Principal p);
    }
}
