#region using

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

#endregion

namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// Contract for reading service plans and work orders for an item, always on behalf of a
    /// Principal. A service plan can be looked up by a model's master ID or by an item's own ID, so
    /// callers must pass the kind of ID each method names. Open work orders and full work order
    /// history are separate calls returning the same WorkOrderViewDto shape. Each operation has a
    /// blocking and a Task-returning form.
    /// </summary>
    public interface IWorkOrderCloudService
    {
        /// <summary>
        ///     Obtain a service plan structure by the model's master ID
        /// </summary>
        ServicePlanDto GetModelServicePlan(Principal p, Guid masterId);

        /// <summary>
        ///     Obtain a service plan structure by the model's master ID
        /// </summary>
        Task<ServicePlanDto> GetModelServicePlanAsync(Principal p, Guid masterId);

        /// <summary>
        ///     Obtain a service plan structure by the item's ID
        /// </summary>
        ServicePlanDto GetItemServicePlan(Principal p, Guid itemId);

        /// <summary>
        ///     Obtain a service plan structure by the item's ID
        /// </summary>
        Task<ServicePlanDto> GetItemServicePlanAsync(Principal p, Guid itemId);

        /// <summary>
        ///     Obtaining a list of the open work preparations for a specific item
        /// </summary>
        List<WorkOrderViewDto> GetItemOpenWorkOrders(Principal p, Guid itemId);

        /// <summary>
        ///     Obtaining a list of the open work preparations for a specific item
        /// </summary>
        Task<List<WorkOrderViewDto>> GetItemOpenWorkOrdersAsync(Principal p, Guid itemId);

        /// <summary>
        ///     Obtaining a complete list of workspreads for a specific item
        /// </summary>
        List<WorkOrderViewDto> GetItemWorkOrderHistory(Principal p, Guid itemId);

        /// <summary>
        ///     Obtaining a complete list of workspreads for a specific item
        /// </summary>
        Task<List<WorkOrderViewDto>> GetItemWorkOrderHistoryAsync(Principal p, Guid itemId);
    }
}
