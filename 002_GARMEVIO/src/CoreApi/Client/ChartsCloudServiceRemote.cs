/*
 * Client-side proxy for a remote charts service: each public method packs its arguments into a
 * collection of named values, names an action, and returns whatever the base helper produces for
 * the requested type. Each method starts from GetContents(), adds one entry per argument with
 * AppendContent under a literal key, sets the action string, and hands all three to SendRequest or
 * SendRequestAsync from ApiClientBase. Every chart comes in a synchronous and an awaitable form
 * that build identical requests, so the two must be edited together. The instance keeps no state
 * of its own beyond the ServiceName set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Dashboards.Contracts;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Adds no fields, so everything a call needs comes from its arguments and from the base class,
    /// which receives the URL and token in the constructor.
    /// </summary>
    public class ChartsCloudServiceRemote : ApiClientBase, IChartsCloudService
    {
        /// <summary>
        /// Both dependencies go straight to the base class; this class never reads them itself.
        /// </summary>
        public ChartsCloudServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // No method here reassigns this name, so each request from an instance goes out under
            // it; ChartsServiceRemote sends many of the same action strings under its own name
            // instead.
            ServiceName = "ChartsCloudService";
        }
        /// <summary>
        /// Sends three entries, keyed p, assetType and costType; the keys are literal strings, so
        /// renaming a C# parameter does not change what the request carries, but changing a key
        /// does.
        /// </summary>
        public IEnumerable<ChartDto> AssetValueByAssignment(Principal p, AssetType assetType, CostType? costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            // costType is nullable here and is passed to AppendContent as it is, with no default
            // put in its place when it is null.
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByAssignment";
            // The generic argument picks the type the result is returned as, here a sequence of
            // ChartDto; every call in this class passes true as the last argument.
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Same keys and action as AssetValueByAssignment; the only difference is that the send is
        /// awaited, so a failure surfaces when the returned task is awaited rather than at the call
        /// itself.
        /// </summary>
        public async Task<IEnumerable<ChartDto>> AssetValueByAssignmentAsync(Principal p, AssetType assetType, CostType? costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByAssignment";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Unlike AssetValueByAssignment, costType is not nullable here, so the request always
        /// carries a cost type value, and a fourth entry, scope, is added.
        /// </summary>
        public IEnumerable<ChartDto> AssetValueByCategory(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "scope", scope);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByCategory";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin of AssetValueByCategory, building the same four entries in the same
        /// order.
        /// </summary>
        public async Task<IEnumerable<ChartDto>> AssetValueByCategoryAsync(Principal p, AssetType assetType, Scope scope, CostType costType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            AppendContent(nameValueCollection, "scope", scope);
            AppendContent(nameValueCollection, "costType", costType);
            var action = "AssetValueByCategory";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Sends only the principal under key p; the action string alone tells this chart apart
        /// from the other single-argument ones below.
        /// </summary>
        public IEnumerable<ChartDto> LostValueByStockPoint(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "LostValueByStockPoint";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> LostValueByStockPointAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "LostValueByStockPoint";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Same request shape as LostValueByStockPoint, differing only in the action string.
        /// </summary>
        public IEnumerable<ChartDto> LostValueByCategory(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "LostValueByCategory";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> LostValueByCategoryAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "LostValueByCategory";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Principal-only request; the result type is the same ChartDto sequence as the other
        /// charts.
        /// </summary>
        public IEnumerable<ChartDto> PercentOfPickTicketLinesFilled(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "PercentOfPickTicketLinesFilled";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> PercentOfPickTicketLinesFilledAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "PercentOfPickTicketLinesFilled";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Adds assetType after the principal; unlike the asset-value charts, no cost type or scope
        /// is sent.
        /// </summary>
        public IEnumerable<ChartDto> ValueOfAssetsLost(Principal p, AssetType assetType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            var action = "ValueOfAssetsLost";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> ValueOfAssetsLostAsync(Principal p, AssetType assetType)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "assetType", assetType);
            var action = "ValueOfAssetsLost";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// The list of stockpoint ids is handed to AppendContent whole, as one entry, and is
        /// neither copied nor checked here, so an empty or null list goes in as given.
        /// </summary>
        public IEnumerable<ChartDto> TransferCountByAssignee(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByAssignee";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin of TransferCountByAssignee with the same two entries.
        /// </summary>
        public async Task<IEnumerable<ChartDto>> TransferCountByAssigneeAsync(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByAssignee";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Uses the same visibleStockpointIds key as TransferCountByAssignee; only the action
        /// string differs.
        /// </summary>
        public IEnumerable<ChartDto> TransferCountByCategory(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByCategory";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> TransferCountByCategoryAsync(Principal p, List<Guid> visibleStockpointIds)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "visibleStockpointIds", visibleStockpointIds);
            var action = "TransferCountByCategory";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Principal-only request; it and the next three charts differ only in their action
        /// strings.
        /// </summary>
        public IEnumerable<ChartDto> AvgHoursForHandlingServiceRequests(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "AvgHoursForHandlingServiceRequests";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> AvgHoursForHandlingServiceRequestsAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "AvgHoursForHandlingServiceRequests";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public IEnumerable<ChartDto> OverdueWorkOrdersByCategory(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "OverdueWorkOrdersByCategory";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> OverdueWorkOrdersByCategoryAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "OverdueWorkOrdersByCategory";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// The action string TotalValueOfPOsByVendor also exists in ChartsServiceRemote, where the
        /// same request is read as a DataSet instead.
        /// </summary>
        public IEnumerable<ChartDto> TotalValueOfPOsByVendor(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "TotalValueOfPOsByVendor";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> TotalValueOfPOsByVendorAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "TotalValueOfPOsByVendor";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Principal-only like TotalValueOfPOsByVendor, under its own action.
        /// </summary>
        public IEnumerable<ChartDto> UniquePOsByVendor(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "UniquePOsByVendor";
            return this.SendRequest<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        public async Task<IEnumerable<ChartDto>> UniquePOsByVendorAsync(Principal p)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            var action = "UniquePOsByVendor";
            return await this.SendRequestAsync<IEnumerable<ChartDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// The one method here whose result is not ChartDto: it sends a single stockpointId Guid
        /// rather than a list, and reads the reply as PickTicketTransferDashboardStatusDto items.
        /// </summary>
        public IEnumerable<PickTicketTransferDashboardStatusDto> PickTicketTransferDashboardStatus(Principal p, System.Guid stockpointId)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "stockpointId", stockpointId);
            var action = "PickTicketTransferDashboardStatus";
            return this.SendRequest<IEnumerable<PickTicketTransferDashboardStatusDto>>(action, nameValueCollection, true);
        }
        /// <summary>
        /// Awaitable twin; its key, action and generic argument match the synchronous method.
        /// </summary>
        public async Task<IEnumerable<PickTicketTransferDashboardStatusDto>> PickTicketTransferDashboardStatusAsync(Principal p, System.Guid stockpointId)
        {
            var nameValueCollection = GetContents();
            AppendContent(nameValueCollection, "p", p);
            AppendContent(nameValueCollection, "stockpointId", stockpointId);
            var action = "PickTicketTransferDashboardStatus";
            return await this.SendRequestAsync<IEnumerable<PickTicketTransferDashboardStatusDto>>(action, nameValueCollection, true);
        }
    }
}
