using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    ///     Represents the available methods for working with the RequisitionService
    /// </summary>
    public interface IRequisitionsService
    {
        /// <summary>
        ///     Gets the open requests.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;RequisitionViewDto&gt;.</returns>
        List<RequisitionViewDto> GetOpenRequests(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        ///     Gets the open requests asynchronously.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;RequisitionViewDto&gt;.</returns>
        Task<List<RequisitionViewDto>> GetOpenRequestsAsync(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        ///     Gets the delivered requests.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;RequisitionViewDto&gt;.</returns>
        List<RequisitionViewDto> GetDeliveredRequests(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        ///     Gets the delivered requests.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;RequisitionViewDto&gt;.</returns>
        Task<List<RequisitionViewDto>> GetDeliveredRequestsAsync(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        ///     Gets the requisitions by items.
        /// </summary>
        /// <param name="principal">Current user</param>
        /// <param name="orgId">The org identifier.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="status">The status.</param>
        /// <param name="timeFrameFilterId">The time frame filter identifier.</param>
        /// <param name="searchTerm">The search term.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <returns>RequisitionResultDto.</returns>
        Tuple<List<RequisitionItemDto>, int> GetRequisitionsByItems(Principal principal, string orgId,
            int page, int pageSize, Guid? userId, int status, short timeFrameFilterId, string searchTerm, Guid? shipToEntityId);

        /// <summary>
        ///     Gets the requisitions by items.
        /// </summary>
        /// <param name="principal">Current user</param>
        /// <param name="orgId">The org identifier.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="status">The status.</param>
        /// <param name="timeFrameFilterId">The time frame filter identifier.</param>
        /// <param name="searchTerm">The search term.</param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <returns>RequisitionResultDto.</returns>
        Task<Tuple<List<RequisitionItemDto>, int>> GetRequisitionsByItemsAsync(Principal principal, string orgId,
            int page, int pageSize, Guid? userId, int status, short timeFrameFilterId, string searchTerm, Guid? shipToEntityId);

        /// <summary>
        /// Gets requisition items belonging to a location.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn"></param>
        List<RequisitionItemViewDto> GetRecentItemsByOrg(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        /// Gets requisition items belonging to a location asynchronously.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="shipToEntityId">The entity to ship the requisition to.</param>
        /// <param name="recordsToReturn"></param>
        Task<List<RequisitionItemViewDto>> GetRecentItemsByOrgAsync(Principal p, Guid? shipToEntityId, int recordsToReturn);

        /// <summary>
        /// Gets a requisition that contains a list of requisition items.
        /// </summary>
        /// <param name="principal">Current user</param>
        /// <param name="orgId">Id of the organization</param>
        /// <param name="status">status of the requisition</param>
        /// <param name="timeFrameFilterId">timeframe for the filter</param>
        /// <param name="page">current page of the results or null</param>
        /// <param name="pageSize">size of the page being displayed</param>
        /// <param name="searchTerm">filtering criteria to use for the search</param>
        /// <param name="sortColumn">field to sort the results by</param>
        /// <param name="sortAscending">indicating if the sort is ascending</param>
        /// <param name="shipToEntityId">Id of the entity to ship the requisition to</param>
        /// <param name="pickTicketId">Id of the picket ticket</param>
        /// <returns> A Tuple containing a collection of Requisitions and the total number of requisitions</returns>
        Tuple<List<RequisitionWithItemsDto>, int> SearchRequisitionsData(Principal principal, string orgId, int status,
            short timeFrameFilterId, int? page, int? pageSize, string searchTerm, string sortColumn,
            bool sortAscending, Guid? shipToEntityId, Guid? pickTicketId);

                /// <summary>
        /// Gets a requisition that contains a list of requisition items.
        /// </summary>
        /// <param name="principal">Current user</param>
        /// <param name="orgId">Id of the organization</param>
        /// <param name="status">status of the requisition</param>
        /// <param name="timeFrameFilterId">timeframe for the filter</param>
        /// <param name="page">current page of the results or null</param>
        /// <param name="pageSize">size of the page being displayed</param>
        /// <param name="searchTerm">filtering criteria to use for the search</param>
        /// <param name="sortColumn">field to sort the results by</param>
        /// <param name="sortAscending">indicating if the sort is ascending</param>
        /// <param name="shipToEntityId">Id of the entity to ship the requisition to</param>
        /// <param name="pickTicketId">Id of the picket ticket</param>
        /// <returns> A Tuple containing a collection of Requisitions and the total number of requisitions</returns>
        Task<Tuple<List<RequisitionWithItemsDto>, int>> SearchRequisitionsDataAsync(Principal principal, string orgId,
            int status,
            short timeFrameFilterId, int? page, int? pageSize, string searchTerm, string sortColumn,
            bool sortAscending, Guid? shipToEntityId, Guid? pickTicketId);


    }

    /// <summary>
    /// Request status options
    /// </summary>
    public enum RequisitionRequestStatus
    {
        /// <summary>
        /// Requested is 0, so an unset RequisitionRequestStatus reads as Requested.
        /// </summary>
        Requested = 0,
        InProgress = 1,
        Completed = 2,
        Rejected = 3
    }

    /// <summary>
    /// enum indicates state of requests
    /// </summary>
    public enum RequisitionRequestState
    {
        /// <summary>
        /// Open is 0, so a non-null default state is Open. GetRequisitionRequests takes this as
        /// nullable, and null there means all states.
        /// </summary>
        Open = 0,
        Closed = 1
    }
}
