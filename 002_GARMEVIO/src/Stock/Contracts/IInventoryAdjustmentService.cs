using System;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Service for use with inventory adjustments for master items.
    /// </summary>
    public interface IInventoryAdjustmentService
    {
        /// <summary>
        /// Get a list of <see cref="AdjustmentView"/>s for the item with the id
        /// passed to the service.
        /// </summary>
        System.Collections.Generic.List<AdjustmentView> GetAdjustmentViewsByItemId(string orgId, Guid id);

        /// <summary>
        /// Asynchronous form of GetAdjustmentViewsByItemId.
        /// </summary>
        Task<System.Collections.Generic.List<AdjustmentView>> GetAdjustmentViewsByItemIdAsync(string orgId, Guid id);

        /// <summary>
        /// The organization comes from the principal, not from an orgId argument.
        /// waitForStockViewQueue decides whether the call waits for the stock view queue.
        /// </summary>
        void ProcessAdjustments(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<InventoryAdjustmentDto> adjustments, bool waitForStockViewQueue);

        Task ProcessAdjustmentsAsync(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<InventoryAdjustmentDto> adjustments, bool waitForStockViewQueue);
    }

}
