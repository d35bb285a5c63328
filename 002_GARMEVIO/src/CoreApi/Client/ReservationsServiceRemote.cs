/*
 * Implements IReservationsService as a client that forwards each call to a remote service under
 * the name set in the constructor. Every method, blocking or async, does the same three steps. It
 * gets an argument container from GetContents, appends each parameter under a string key equal to
 * the parameter's name, and passes that container with a function-name string to SendRequest or
 * SendRequestAsync of ApiClientBase, always with true as the third argument. Apart from what the
 * base class holds (URL, auth token, ServiceName), no state is kept between calls. Each operation
 * comes as a blocking and an awaitable pair that send identical names and keys.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Reservations.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.CoreApi.Client
{
	// GENERATED CODE - DO NOT MODIFY
	public class ReservationsServiceRemote : ApiClientBase, IReservationsService
	{
		/// <summary>
		/// ServiceName is set once here rather than per call, so every method below relies on it
		/// being assigned before any request is sent.
		/// </summary>
		public ReservationsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken): base(apiUrl, authToken)
		{
			ServiceName = "ReservationsService";
		}

		public List<PendingReservationModel> GetPendingReservationModels(Principal p, System.Guid locationId, System.DateTime startDate, System.DateTime endDate)
		{
			// The key strings are literals, not taken from the parameters, so renaming a parameter
			// leaves the sent key unchanged; the async twin repeats the same keys and must be kept
			// in step by hand.
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "startDate", startDate);
			AppendContent(args, "endDate", endDate);
			var functionName = "GetPendingReservationModels";

			// The method does no checking of the date range itself, so an endDate earlier than
			// startDate is passed to SendRequest exactly as given.
			return SendRequest<List<PendingReservationModel>>(functionName, args, true);
		}

		public async Task<List<PendingReservationModel>> GetPendingReservationModelsAsync(Principal p, System.Guid locationId, System.DateTime startDate, System.DateTime endDate)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "startDate", startDate);
			AppendContent(args, "endDate", endDate);
			var functionName = "GetPendingReservationModels";

			// Because the method is marked async, an exception from GetContents, AppendContent or
			// SendRequestAsync is carried in the returned task and surfaces when the caller awaits
			// it, not at the call site.
			return await SendRequestAsync<List<PendingReservationModel>>(functionName, args, true);
		}
		public List<UpcomingReservationViewDto> GetUpcomingReservations(Principal p, System.Nullable<System.Guid> locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			// locationId is nullable here, unlike in GetPendingReservationModels; a null value is
			// still handed to AppendContent, since this method skips nothing.
			AppendContent(args, "locationId", locationId);
			// recordsToReturn is forwarded unchecked, so zero or negative counts reach SendRequest
			// unchanged.
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetUpcomingReservations";

			return SendRequest<List<UpcomingReservationViewDto>>(functionName, args, true);
		}

		public async Task<List<UpcomingReservationViewDto>> GetUpcomingReservationsAsync(Principal p, System.Nullable<System.Guid> locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetUpcomingReservations";

			return await SendRequestAsync<List<UpcomingReservationViewDto>>(functionName, args, true);
		}
		/// <summary>
		/// Mirrors GetUpcomingReservations in parameters and keys; only the function name and the
		/// requested result type differ.
		/// </summary>
		public List<DeliveredReservationViewDto> GetDeliveredReservations(Principal p, System.Nullable<System.Guid> locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetDeliveredReservations";

			return SendRequest<List<DeliveredReservationViewDto>>(functionName, args, true);
		}

		public async Task<List<DeliveredReservationViewDto>> GetDeliveredReservationsAsync(Principal p, System.Nullable<System.Guid> locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetDeliveredReservations";

			return await SendRequestAsync<List<DeliveredReservationViewDto>>(functionName, args, true);
		}
		/// <summary>
		/// Takes a required locationId, unlike GetDeliveredReservations, and asks for a
		/// List&lt;ReservationItemViewDto&gt; instead of a reservation view list.
		/// </summary>
		public List<ReservationItemViewDto> GetRecentlyDeliveredModels(Principal p, System.Guid locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetRecentlyDeliveredModels";

			return SendRequest<List<ReservationItemViewDto>>(functionName, args, true);
		}

		public async Task<List<ReservationItemViewDto>> GetRecentlyDeliveredModelsAsync(Principal p, System.Guid locationId, System.Int32 recordsToReturn)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "locationId", locationId);
			AppendContent(args, "recordsToReturn", recordsToReturn);
			var functionName = "GetRecentlyDeliveredModels";

			return await SendRequestAsync<List<ReservationItemViewDto>>(functionName, args, true);
		}
		/// <summary>
		/// Paging arguments are plain ints, so a caller cannot leave them out; pageNumber and
		/// pageSize go through without validation, and searchTerm may be null.
		/// </summary>
		public ReservationItemsResultDto GetReservationsByItems(Principal p, System.Guid jobId, System.Int32 pageNumber, System.Int32 pageSize, System.Int16 statusFilterId, System.Int16 timeFrameFilterId, System.String searchTerm)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "pageNumber", pageNumber);
			AppendContent(args, "pageSize", pageSize);
			// statusFilterId is the one argument that sets this call apart from
			// GetReservationItems; both request a ReservationItemsResultDto.
			AppendContent(args, "statusFilterId", statusFilterId);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "searchTerm", searchTerm);
			var functionName = "GetReservationsByItems";

			return SendRequest<ReservationItemsResultDto>(functionName, args, true);
		}

		public async Task<ReservationItemsResultDto> GetReservationsByItemsAsync(Principal p, System.Guid jobId, System.Int32 pageNumber, System.Int32 pageSize, System.Int16 statusFilterId, System.Int16 timeFrameFilterId, System.String searchTerm)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "pageNumber", pageNumber);
			AppendContent(args, "pageSize", pageSize);
			AppendContent(args, "statusFilterId", statusFilterId);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "searchTerm", searchTerm);
			var functionName = "GetReservationsByItems";

			return await SendRequestAsync<ReservationItemsResultDto>(functionName, args, true);
		}
		/// <summary>
		/// Same as GetReservationsByItems without statusFilterId; the async variant below must list
		/// the same six keys, since nothing in the code ties the two together.
		/// </summary>
		public ReservationItemsResultDto GetReservationItems(Principal p, System.Guid jobId, System.Int32 pageNumber, System.Int32 pageSize, System.Int16 timeFrameFilterId, System.String searchTerm)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "pageNumber", pageNumber);
			AppendContent(args, "pageSize", pageSize);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "searchTerm", searchTerm);
			var functionName = "GetReservationItems";

			return SendRequest<ReservationItemsResultDto>(functionName, args, true);
		}

		public async Task<ReservationItemsResultDto> GetReservationItemsAsync(Principal p, System.Guid jobId, System.Int32 pageNumber, System.Int32 pageSize, System.Int16 timeFrameFilterId, System.String searchTerm)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "pageNumber", pageNumber);
			AppendContent(args, "pageSize", pageSize);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "searchTerm", searchTerm);
			var functionName = "GetReservationItems";

			return await SendRequestAsync<ReservationItemsResultDto>(functionName, args, true);
		}
		/// <summary>
		/// Unlike the two paged calls above, page and pageSize are nullable and status is an Int32
		/// rather than an Int16 filter id; sortColumn is sent as a free string with no check
		/// against known columns.
		/// </summary>
		public ReservationWithItemsResultDto SearchReservations(Principal p, System.Guid jobId, System.Int32 status, System.Int16 timeFrameFilterId, System.Nullable<System.Int32> page, System.Nullable<System.Int32> pageSize, System.String searchTerm, System.String sortColumn, System.Boolean sortAscending, System.Nullable<System.Guid> reservationHeaderId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "status", status);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "page", page);
			AppendContent(args, "pageSize", pageSize);
			AppendContent(args, "searchTerm", searchTerm);
			AppendContent(args, "sortColumn", sortColumn);
			AppendContent(args, "sortAscending", sortAscending);
			// reservationHeaderId is appended last and may be null; the key order follows the
			// parameter list and is the same in the async variant.
			AppendContent(args, "reservationHeaderId", reservationHeaderId);
			var functionName = "SearchReservations";

			return SendRequest<ReservationWithItemsResultDto>(functionName, args, true);
		}

		public async Task<ReservationWithItemsResultDto> SearchReservationsAsync(Principal p, System.Guid jobId, System.Int32 status, System.Int16 timeFrameFilterId, System.Nullable<System.Int32> page, System.Nullable<System.Int32> pageSize, System.String searchTerm, System.String sortColumn, System.Boolean sortAscending, System.Nullable<System.Guid> reservationHeaderId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "jobId", jobId);
			AppendContent(args, "status", status);
			AppendContent(args, "timeFrameFilterId", timeFrameFilterId);
			AppendContent(args, "page", page);
			AppendContent(args, "pageSize", pageSize);
			AppendContent(args, "searchTerm", searchTerm);
			AppendContent(args, "sortColumn", sortColumn);
			AppendContent(args, "sortAscending", sortAscending);
			AppendContent(args, "reservationHeaderId", reservationHeaderId);
			var functionName = "SearchReservations";

			return await SendRequestAsync<ReservationWithItemsResultDto>(functionName, args, true);
		}
	}
}
