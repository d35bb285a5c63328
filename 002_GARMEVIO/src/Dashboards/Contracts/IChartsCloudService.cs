/*
 * Declares the caller-scoped contract for dashboard charts: asset values by assignment or
 * category, lost value, pick-ticket fill rate, transfer counts, service-request handling time,
 * overdue work orders, purchase-order totals and pick-ticket and transfer status. Each chart has a
 * blocking form and a Task-returning twin, all take a Principal first, and all but the status pair
 * return a sequence of ChartDto.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.CustomFields.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.Dashboards.Contracts
{
	public interface IChartsCloudService
	{
		/// <summary>
		/// The cost type is nullable here, while AssetValueByCategory below requires one along with
		/// a Scope.
		/// </summary>
		IEnumerable<ChartDto> AssetValueByAssignment(Principal p, AssetType assetType, CostType? costType);

		Task<IEnumerable<ChartDto>> AssetValueByAssignmentAsync(Principal p, AssetType assetType, CostType? costType);

		IEnumerable<ChartDto> AssetValueByCategory(Principal p, AssetType assetType, Scope scope, CostType costType);

		Task<IEnumerable<ChartDto>> AssetValueByCategoryAsync(Principal p, AssetType assetType, Scope scope, CostType costType);

		IEnumerable<ChartDto> LostValueByStockPoint(Principal p);

		Task<IEnumerable<ChartDto>> LostValueByStockPointAsync(Principal p);

		IEnumerable<ChartDto> LostValueByCategory(Principal p);

		Task<IEnumerable<ChartDto>> LostValueByCategoryAsync(Principal p);

		IEnumerable<ChartDto> PercentOfPickTicketLinesFilled(Principal p);

		Task<IEnumerable<ChartDto>> PercentOfPickTicketLinesFilledAsync(Principal p);

		IEnumerable<ChartDto> ValueOfAssetsLost(Principal p, AssetType assetType);

		Task<IEnumerable<ChartDto>> ValueOfAssetsLostAsync(Principal p, AssetType assetType);

		/// <summary>
		/// The stockpoint ids are supplied by the caller as a list alongside the Principal, and the
		/// category variant below takes the same list.
		/// </summary>
		IEnumerable<ChartDto> TransferCountByAssignee(Principal p, List<Guid> visibleStockpointIds);

		Task<IEnumerable<ChartDto>> TransferCountByAssigneeAsync(Principal p, List<Guid> visibleStockpointIds);

		IEnumerable<ChartDto> TransferCountByCategory(Principal p, List<Guid> visibleStockpointIds);

		Task<IEnumerable<ChartDto>> TransferCountByCategoryAsync(Principal p, List<Guid> visibleStockpointIds);

		IEnumerable<ChartDto> AvgHoursForHandlingServiceRequests(Principal p);

		Task<IEnumerable<ChartDto>> AvgHoursForHandlingServiceRequestsAsync(Principal p);

		IEnumerable<ChartDto> OverdueWorkOrdersByCategory(Principal p);

		Task<IEnumerable<ChartDto>> OverdueWorkOrdersByCategoryAsync(Principal p);

		IEnumerable<ChartDto> TotalValueOfPOsByVendor(Principal p);

		Task<IEnumerable<ChartDto>> TotalValueOfPOsByVendorAsync(Principal p);

		IEnumerable<ChartDto> UniquePOsByVendor(Principal p);

		Task<IEnumerable<ChartDto>> UniquePOsByVendorAsync(Principal p);

		/// <summary>
		/// Queries one stockpoint by Guid and returns its own status DTO type rather than ChartDto.
		/// </summary>
		IEnumerable<PickTicketTransferDashboardStatusDto> PickTicketTransferDashboardStatus(Principal p, Guid stockpointId);

		Task<IEnumerable<PickTicketTransferDashboardStatusDto>> PickTicketTransferDashboardStatusAsync(Principal p, Guid stockpointId);
	}
}
