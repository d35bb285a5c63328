/*
 * Implements IPickTicketsService as a client in which every operation comes in a blocking and an
 * awaitable form that build the same request. Each form gets a content object from GetContents,
 * adds every argument under a string key equal to its parameter name, and passes that content with
 * the operation's name to the inherited SendRequest or SendRequestAsync. Typed overloads return
 * whatever the base call yields, and void ones return nothing. Apart from the ServiceName set in
 * the constructor and the URL and token passed to the base, this class holds no state. Update is
 * the only method that adds an argument through AppendDataSet instead of AppendContent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Pick.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    //generated
    public class PickTicketsServiceRemote : ApiClientBase, IPickTicketsService
    {
        /// <summary>
        /// The URL and token go to the base class unchanged; this constructor only adds the service
        /// name.
        /// </summary>
        public PickTicketsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) :
            base(apiUrl, authToken)
        {
            // Set once after base construction. The methods below pass only an operation name per
            // call, so this string is the single place this class names the service, and every
            // synchronous and asynchronous call shares it.
            ServiceName = "PickTicketsService";
        }

        /// <summary>
        /// Sends the transfer id with the list of picked-line ids and expects no result. The list
        /// is appended as given, so a null or empty list is not caught here.
        /// </summary>
        public void AcknowledgeTransfer(Principal p, Guid transferId, IList<Guid> pickTicketPickedIds)
        {
            // Content is fetched per call rather than kept in a field, so each request starts from
            // its own GetContents result.
            var content = GetContents();

            // Keys are plain strings. Renaming a C# parameter leaves the request unchanged, but
            // editing a key string changes what the value is sent under.
            AppendContent(content, "p", p);
            AppendContent(content, "transferId", transferId);
            AppendContent(content, "pickTicketPickedIds", pickTicketPickedIds);
            // This is the same string as in the async overload, so the pair differs only in how
            // the base call is made, not in what is requested.
            string methodName = "AcknowledgeTransfer";
            SendRequest(methodName, content);
        }

        /// <summary>
        /// Awaits SendRequestAsync, so the returned task completes only when the base call does.
        /// The content is built exactly as in the blocking form.
        /// </summary>
        public async Task AcknowledgeTransferAsync(Principal p, Guid transferId, IList<Guid> pickTicketPickedIds)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "transferId", transferId);
            AppendContent(content, "pickTicketPickedIds", pickTicketPickedIds);
            string methodName = "AcknowledgeTransfer";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Looks up a single header. The generic SendRequest call turns the response into a
        /// HeaderViewDto, and that result is returned unchanged.
        /// </summary>
        public HeaderViewDto GetHeader(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetHeader";
            return SendRequest<HeaderViewDto>(methodName, content);
        }

        public async Task<HeaderViewDto> GetHeaderAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetHeader";
            return await SendRequestAsync<HeaderViewDto>(methodName, content);
        }

        /// <summary>
        /// Batch form of GetHeader that takes a list of ids. Duplicates, a null list or an empty
        /// list are not checked here and are passed through as given.
        /// </summary>
        public List<HeaderViewDto> GetHeaders(Principal p, List<Guid> pickTicketIds)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketIds", pickTicketIds);
            string methodName = "GetHeaders";
            return SendRequest<List<HeaderViewDto>>(methodName, content);
        }

        public async Task<List<HeaderViewDto>> GetHeadersAsync(Principal p, List<Guid> pickTicketIds)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketIds", pickTicketIds);
            string methodName = "GetHeaders";
            return await SendRequestAsync<List<HeaderViewDto>>(methodName, content);
        }

        /// <summary>
        /// GetPicked and GetPickedByTicket take the same single id and return the same list type,
        /// but they send different operation names. They therefore stay separate requests, and
        /// editing one name string affects only that method.
        /// </summary>
        public List<PickedViewDto> GetPicked(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetPicked";
            return SendRequest<List<PickedViewDto>>(methodName, content);
        }

        public async Task<List<PickedViewDto>> GetPickedAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetPicked";
            return await SendRequestAsync<List<PickedViewDto>>(methodName, content);
        }

        public List<PickedViewDto> GetPickedByTicket(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetPickedByTicket";
            return SendRequest<List<PickedViewDto>>(methodName, content);
        }

        public async Task<List<PickedViewDto>> GetPickedByTicketAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetPickedByTicket";
            return await SendRequestAsync<List<PickedViewDto>>(methodName, content);
        }

        /// <summary>
        /// Same pairing as GetPicked above: GetToPick and GetToPickByTicket differ only in the
        /// operation name they send.
        /// </summary>
        public List<ToPickViewDto> GetToPick(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetToPick";
            return SendRequest<List<ToPickViewDto>>(methodName, content);
        }

        public async Task<List<ToPickViewDto>> GetToPickAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetToPick";
            return await SendRequestAsync<List<ToPickViewDto>>(methodName, content);
        }

        public List<ToPickViewDto> GetToPickByTicket(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetToPickByTicket";
            return SendRequest<List<ToPickViewDto>>(methodName, content);
        }

        public async Task<List<ToPickViewDto>> GetToPickByTicketAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "GetToPickByTicket";
            return await SendRequestAsync<List<ToPickViewDto>>(methodName, content);
        }

        /// <summary>
        /// Sends the header, both line lists and two flags in one request. Unlike SavePickTicket,
        /// it also carries a close flag and puts the principal under "p" rather than "principal".
        /// </summary>
        public void Save(Principal p, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool close, bool isRequisition)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "header", header);
            AppendContent(content, "toPick", toPick);
            AppendContent(content, "picked", picked);
            // Both flags are appended unconditionally, and nothing in this method branches on
            // them.
            AppendContent(content, "close", close);
            AppendContent(content, "isRequisition", isRequisition);
            string methodName = "Save";
            SendRequest(methodName, content);
        }

        public async Task SaveAsync(Principal p, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool close, bool isRequisition)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "header", header);
            AppendContent(content, "toPick", toPick);
            AppendContent(content, "picked", picked);
            AppendContent(content, "close", close);
            AppendContent(content, "isRequisition", isRequisition);
            string methodName = "Save";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Because the parameter here is named principal, its key is "principal". Only this method
        /// and the two status/state change methods use that key; all other methods use "p".
        /// </summary>
        public void SavePickTicket(Principal principal, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool isRequisition)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "header", header);
            AppendContent(content, "toPick", toPick);
            AppendContent(content, "picked", picked);
            AppendContent(content, "isRequisition", isRequisition);
            string methodName = "SavePickTicket";
            SendRequest(methodName, content);
        }

        public async Task SavePickTicketAsync(Principal principal, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool isRequisition)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "header", header);
            AppendContent(content, "toPick", toPick);
            AppendContent(content, "picked", picked);
            AppendContent(content, "isRequisition", isRequisition);
            string methodName = "SavePickTicket";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// The three delete operations each send one id under a different key: pickedLineId here,
        /// lineId in DeleteToPick and pickTicketId in DeleteHeader.
        /// </summary>
        public void DeletePicked(Principal p, Guid pickedLineId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickedLineId", pickedLineId);
            string methodName = "DeletePicked";
            SendRequest(methodName, content);
        }

        public async Task DeletePickedAsync(Principal p, Guid pickedLineId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickedLineId", pickedLineId);
            string methodName = "DeletePicked";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Only the principal is sent. The requested result type is IEnumerable, so callers get
        /// nothing more specific than that.
        /// </summary>
        public IEnumerable<PickTicketFullStatus> GetStatuses(Principal p)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            string methodName = "GetStatuses";
            return SendRequest<IEnumerable<PickTicketFullStatus>>(methodName, content);
        }

        public async Task<IEnumerable<PickTicketFullStatus>> GetStatusesAsync(Principal p)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            string methodName = "GetStatuses";
            return await SendRequestAsync<IEnumerable<PickTicketFullStatus>>(methodName, content);
        }

        public void DeleteToPick(Principal p, Guid lineId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "lineId", lineId);
            string methodName = "DeleteToPick";
            SendRequest(methodName, content);
        }

        public async Task DeleteToPickAsync(Principal p, Guid lineId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "lineId", lineId);
            string methodName = "DeleteToPick";
            await SendRequestAsync(methodName, content);
        }

        public void DeleteHeader(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "DeleteHeader";
            SendRequest(methodName, content);
        }

        public async Task DeleteHeaderAsync(Principal p, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "DeleteHeader";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Twelve optional filters follow the principal. Each is appended even when null, so this
        /// client does no filtering of its own and forwards every filter slot on every call.
        /// </summary>
        public List<PickTicketBrowserViewDto> GetPickTicketBrowserViews(Principal p, byte? statusId, byte? stateId, Guid? pickForId, Guid? assignedToId, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, int? numberFrom, int? numberTo, Guid? stockpointId, Guid? pickFromId, Guid? requestedById, Guid? userId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "statusId", statusId);
            AppendContent(content, "stateId", stateId);
            AppendContent(content, "pickForId", pickForId);
            AppendContent(content, "assignedToId", assignedToId);
            // The date range and number range are sent as separate bounds, each of which may be
            // null on its own. Nothing here checks that a start precedes its end, so a start of 10
            // with an end of 5 goes out as given.
            AppendContent(content, "dateCreatedStart", dateCreatedStart);
            AppendContent(content, "dateCreatedEnd", dateCreatedEnd);
            AppendContent(content, "numberFrom", numberFrom);
            AppendContent(content, "numberTo", numberTo);
            AppendContent(content, "stockpointId", stockpointId);
            AppendContent(content, "pickFromId", pickFromId);
            AppendContent(content, "requestedById", requestedById);
            AppendContent(content, "userId", userId);
            string methodName = "GetPickTicketBrowserViews";
            return SendRequest<List<PickTicketBrowserViewDto>>(methodName, content);
        }

        /// <summary>
        /// Must append the same twelve filters under the same keys as the blocking overload. The
        /// list is written out in both methods, so a change to one needs the identical change to
        /// the other.
        /// </summary>
        public async Task<List<PickTicketBrowserViewDto>> GetPickTicketBrowserViewsAsync(Principal p, byte? statusId, byte? stateId, Guid? pickForId, Guid? assignedToId, DateTime? dateCreatedStart, DateTime? dateCreatedEnd, int? numberFrom, int? numberTo, Guid? stockpointId, Guid? pickFromId, Guid? requestedById, Guid? userId)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "statusId", statusId);
            AppendContent(content, "stateId", stateId);
            AppendContent(content, "pickForId", pickForId);
            AppendContent(content, "assignedToId", assignedToId);
            AppendContent(content, "dateCreatedStart", dateCreatedStart);
            AppendContent(content, "dateCreatedEnd", dateCreatedEnd);
            AppendContent(content, "numberFrom", numberFrom);
            AppendContent(content, "numberTo", numberTo);
            AppendContent(content, "stockpointId", stockpointId);
            AppendContent(content, "pickFromId", pickFromId);
            AppendContent(content, "requestedById", requestedById);
            AppendContent(content, "userId", userId);
            string methodName = "GetPickTicketBrowserViews";
            return await SendRequestAsync<List<PickTicketBrowserViewDto>>(methodName, content);
        }

        /// <summary>
        /// This is the one argument in the class added through AppendDataSet rather than
        /// AppendContent, which keeps the DataSet out of the general append path.
        /// </summary>
        public void Update(Principal p, System.Data.DataSet ds)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendDataSet(content, "ds", ds);
            string methodName = "Update";
            SendRequest(methodName, content);
        }

        public async Task UpdateAsync(Principal p, System.Data.DataSet ds)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendDataSet(content, "ds", ds);
            string methodName = "Update";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// Only the principal and the ticket id are sent. Which status transition happens is
        /// carried solely by the operation name.
        /// </summary>
        public void ChangePickTicketStatusToDraftFromReadyToPick(Principal principal, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "ChangePickTicketStatusToDraftFromReadyToPick";
            SendRequest(methodName, content);
        }

        public async Task ChangePickTicketStatusToDraftFromReadyToPickAsync(Principal principal, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "ChangePickTicketStatusToDraftFromReadyToPick";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// The hash strings are passed through as given; no hashing is done here.
        /// </summary>
        public List<PickedQuantityDto> GetPickedItemQuantities(Principal p, List<string> invKeyHashes)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "invKeyHashes", invKeyHashes);
            string methodName = "GetPickedItemQuantities";
            return SendRequest<List<PickedQuantityDto>>(methodName, content);
        }

        public async Task<List<PickedQuantityDto>> GetPickedItemQuantitiesAsync(Principal p, List<string> invKeyHashes)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "invKeyHashes", invKeyHashes);
            string methodName = "GetPickedItemQuantities";
            return await SendRequestAsync<List<PickedQuantityDto>>(methodName, content);
        }

        /// <summary>
        /// Sends a whole PickedDto under "pickedDto" in place of the list of hash strings used by
        /// GetPickedItemQuantities, and expects the same result type.
        /// </summary>
        public List<PickedQuantityDto> GetPickedItemQuantitiesByPicked(Principal p, PickedDto pickedDto)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickedDto", pickedDto);
            string methodName = "GetPickedItemQuantitiesByPicked";
            return SendRequest<List<PickedQuantityDto>>(methodName, content);
        }

        public async Task<List<PickedQuantityDto>> GetPickedItemQuantitiesByPickedAsync(Principal p, PickedDto pickedDto)
        {
            var content = GetContents();

            AppendContent(content, "p", p);
            AppendContent(content, "pickedDto", pickedDto);
            string methodName = "GetPickedItemQuantitiesByPicked";
            return await SendRequestAsync<List<PickedQuantityDto>>(methodName, content);
        }

        /// <summary>
        /// Like the draft transition above, this sends only the principal and the id. The direction
        /// of the state change is fixed by the operation name, not by any argument.
        /// </summary>
        public void ChangePickTicketStateOpenToFromClose(Principal principal, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "ChangePickTicketStateOpenToFromClose";
            SendRequest(methodName, content);
        }

        public async Task ChangePickTicketStateOpenToFromCloseAsync(Principal principal, Guid pickTicketId)
        {
            var content = GetContents();

            AppendContent(content, "principal", principal);
            AppendContent(content, "pickTicketId", pickTicketId);
            string methodName = "ChangePickTicketStateOpenToFromClose";
            await SendRequestAsync(methodName, content);
        }
    }
}
