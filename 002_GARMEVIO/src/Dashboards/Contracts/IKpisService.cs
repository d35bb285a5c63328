/*
 * Declares metric queries for a Principal, each offered synchronously and as a Task-returning twin
 * with identical parameters. Results come in three shapes: a boxed object for the overdue-age
 * pair, a decimal for single totals, and a DataSet for tabular series, so callers must know which
 * one to read. Filters reuse AssetType and CostType from the stock contracts, plus this
 * namespace's Scope and the AssetKind enum.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Dashboards.Contracts
{
    public interface IKpisService
    {
        /// <summary>
        /// upperBound is nullable, so a caller may pass no cutoff. The result is typed object, so
        /// callers must check or cast it before treating it as a number.
        /// </summary>
        object AverageAgeOfOverduePOs(Principal p, DateTime? upperBound);

        Task<object> AverageAgeOfOverduePOsAsync(Principal p, DateTime? upperBound);

        object AverageAgeOfOverdueWOs(Principal p, DateTime? upperBound);

        Task<object> AverageAgeOfOverdueWOsAsync(Principal p, DateTime? upperBound);

        DataSet MaterialsShrinkage(Principal p);

        Task<DataSet> MaterialsShrinkageAsync(Principal p);

        DataSet NumberOfPendingServiceRequests(Principal p);

        Task<DataSet> NumberOfPendingServiceRequestsAsync(Principal p);

        DataSet NumberOfWorkOrdersCreated(Principal p);

        Task<DataSet> NumberOfWorkOrdersCreatedAsync(Principal p);

        decimal ToolsByReturnDate_Get(Principal p);

        Task<decimal> ToolsByReturnDate_GetAsync(Principal p);

        DataSet ToolsRetired(Principal p, AssetKind assetKind);

        Task<DataSet> ToolsRetiredAsync(Principal p, AssetKind assetKind);

        decimal TotalAssetValueTypeInOut_Get(Principal p, AssetType assetType, Scope scope, CostType costType);

        Task<decimal> TotalAssetValueTypeInOut_GetAsync(Principal p, AssetType assetType, Scope scope, CostType costType);

        DataSet TotalValueOfTransfers(Principal p, AssetKind assetKind);

        Task<DataSet> TotalValueOfTransfersAsync(Principal p, AssetKind assetKind);

        DataSet ValueOfItemsReceivedInPeriod(Principal p);

        Task<DataSet> ValueOfItemsReceivedInPeriodAsync(Principal p);
    }
}
