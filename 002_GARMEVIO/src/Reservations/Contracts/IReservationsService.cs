using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Reservations.Contracts
{
    /// <summary>
    ///     Represents the available methods for working with Reservations
    /// </summary>
    public interface IReservationsService
    {
        /// <summary>
        /// Gets pending reservation models at the location between startDate and endDate. Unlike
        /// the other location lookups, locationId is not nullable here.
        /// </summary>
        List<PendingReservationModel> GetPendingReservationModels(Principal p, Guid locationId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Async counterpart of GetPendingReservationModels.
        /// </summary>
        Task<List<PendingReservationModel>> GetPendingReservationModelsAsync(Principal p, Guid locationId, DateTime startDate, DateTime endDate);

        /// <summary>
        ///     Gets upcomings reservations.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="locationId">jobid</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;UpcomingReservationViewDto&gt;.</returns>
        List<UpcomingReservationViewDto> GetUpcomingReservations(Principal p, Guid? locationId, int recordsToReturn);

        /// <summary>
        ///     Gets upcomings reservations asynchronously.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="locationId">jobid</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;UpcomingReservationViewDto&gt;.</returns>
        Task<List<UpcomingReservationViewDto>> GetUpcomingReservationsAsync(Principal p, Guid? locationId,
            int recordsToReturn);

        /// <summary>
        ///     Gets delivered reservations.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="locationId">jobid</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;DeliveredReservationViewDto&gt;.</returns>
        List<DeliveredReservationViewDto> GetDeliveredReservations(Principal p, Guid? locationId, int recordsToReturn);

        /// <summary>
        ///     Gets delivered reservations asynchronously.
        /// </summary>
        /// <param name="p">The principal.</param>
        /// <param name="locationId">jobid</param>
        /// <param name="recordsToReturn">The records to return.</param>
        /// <returns>List&lt;DeliveredReservationViewDto&gt;.</returns>
        Task<List<DeliveredReservationViewDto>> GetDeliveredReservationsAsync(Principal p, Guid? locationId,
            int recordsToReturn);

        /// <summary>
        /// get all recently delivered reservation items for a user's current location
        /// </summary>
        /// <param name="p">principal</param>
        /// <param name="locationId">jobid</param>
        /// <param name="recordsToReturn">number of recent items to return</param>
        List<ReservationItemViewDto> GetRecentlyDeliveredModels(Principal p, Guid locationId, int recordsToReturn);
        /// <summary>
        /// Async counterpart of GetRecentlyDeliveredModels. locationId is required here, while
        /// GetDeliveredReservations takes it as nullable.
        /// </summary>
        Task<List<ReservationItemViewDto>> GetRecentlyDeliveredModelsAsync(Principal p, Guid locationId, int recordsToReturn);

        /// <summary>
        /// Retrieves all reservations matching the search conditions passed to the service
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the current location</param>
        /// <param name="pageNumber">page being requested</param>
        /// <param name="pageSize">size of the page</param>
        /// <param name="statusFilterId">filter for reservation status defined in a dictionary table</param>
        /// <param name="timeFrameFilterId">filter for given time ranges defined in a dictionary table</param>
        /// <param name="searchTerm">search term</param>
        ReservationItemsResultDto GetReservationsByItems(Principal p, Guid jobId,
            int pageNumber, int pageSize, short statusFilterId, short timeFrameFilterId, string searchTerm);

        /// <summary>
        /// Retrieves all reservations matching the search conditions passed to the service
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the current location</param>
        /// <param name="pageNumber">page being requested</param>
        /// <param name="pageSize">size of the page</param>
        /// <param name="statusFilterId">filter for reservation status defined in a dictionary table</param>
        /// <param name="timeFrameFilterId">filter for given time ranges defined in a dictionary table</param>
        /// <param name="searchTerm">search term</param>
        Task<ReservationItemsResultDto> GetReservationsByItemsAsync(Principal p, Guid jobId,
            int pageNumber, int pageSize, short statusFilterId, short timeFrameFilterId, string searchTerm);

        /// <summary>
        /// Retrieves all the reservations pending at a specified location
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the current location</param>
        /// <param name="pageNumber">page being requested</param>
        /// <param name="pageSize">size of the page</param>
        /// <param name="timeFrameFilterId">filter for given time ranges defined in a dictionary table</param>
        /// <param name="searchTerm">search term</param>
        ReservationItemsResultDto GetReservationItems(Principal p, Guid jobId,
            int pageNumber, int pageSize, short timeFrameFilterId, string searchTerm);

        /// <summary>
        /// Retrieves all the reservations pending at a specified location
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the current location</param>
        /// <param name="pageNumber">page being requested</param>
        /// <param name="pageSize">size of the page</param>
        /// <param name="timeFrameFilterId">filter for given time ranges defined in a dictionary table</param>
        /// <param name="searchTerm">search term</param>
        Task<ReservationItemsResultDto> GetReservationItemsAsync(Principal p, Guid jobId,
            int pageNumber, int pageSize, short timeFrameFilterId, string searchTerm);

        /// <summary>
        /// Search for reservations at a location
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the location</param>
        /// <param name="status">status of the reservation</param>
        /// <param name="timeFrameFilterId">timeframe for the filter</param>
        /// <param name="page">current page of the results</param>
        /// <param name="pageSize">size of the page being displayed</param>
        /// <param name="searchTerm">filtering criteria to use for the search</param>
        /// <param name="sortColumn">field to sort the results by</param>
        /// <param name="sortAscending">indicating if the sort is ascending</param>
        /// <param name="reservationHeaderId">id of the reservation header</param>
        ReservationWithItemsResultDto SearchReservations(Principal p, Guid jobId, int status, short timeFrameFilterId,
            int? page, int? pageSize, string searchTerm, string sortColumn,
            bool sortAscending, Guid? reservationHeaderId);

                /// <summary>
        /// Search for reservations at a location
        /// </summary>
        /// <param name="p">current user</param>
        /// <param name="jobId">id of the location</param>
        /// <param name="status">status of the reservation</param>
        /// <param name="timeFrameFilterId">timeframe for the filter</param>
        /// <param name="page">current page of the results</param>
        /// <param name="pageSize">size of the page being displayed</param>
        /// <param name="searchTerm">filtering criteria to use for the search</param>
        /// <param name="sortColumn">field to sort the results by</param>
        /// <param name="sortAscending">indicating if the sort is ascending</param>
        /// <param name="reservationHeaderId">id of the reservation header</param>
        Task<ReservationWithItemsResultDto> SearchReservationsAsync(Principal p, Guid jobId, int status, short timeFrameFilterId,
            int? page, int? pageSize, string searchTerm, string sortColumn,
            bool sortAscending, Guid? reservationHeaderId);
    }
}
