/*
 * Defines pick-ticket operations for a principal. It reads a ticket's header, the lines still to
 * pick and the lines already picked, and saves a header with both line lists. It also deletes
 * headers or single lines, moves tickets between statuses, filters tickets for a browser view and
 * reads picked quantities. Bulk edits can arrive as a DataSet through Update. Every operation is
 * paired with a Task-returning form whose parameters match exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;

namespace GARMEVIO.Pick.Contracts
{
    public interface IPickTicketsService
    {
        /// <summary>
        /// Acknowledging a transfer takes the transfer id plus the picked-line ids as an IList, so
        /// a List or an array can be passed.
        /// </summary>
        void AcknowledgeTransfer(Principal p, Guid transferId, IList<Guid> pickTicketPickedIds);
        Task AcknowledgeTransferAsync(Principal p, Guid transferId, IList<Guid> pickTicketPickedIds);

        HeaderViewDto GetHeader(Principal p, Guid pickTicketId);
        Task<HeaderViewDto> GetHeaderAsync(Principal p, Guid pickTicketId);

        /// <summary>
        /// GetHeaders returns headers for several ticket ids in one call, where GetHeader would
        /// need one call per id.
        /// </summary>
        List<HeaderViewDto> GetHeaders(Principal p, List<Guid> pickTicketIds);
        Task<List<HeaderViewDto>> GetHeadersAsync(Principal p, List<Guid> pickTicketIds);

        /// <summary>
        /// GetPicked and GetPickedByTicket take the same arguments and return the same type, as do
        /// GetToPick and GetToPickByTicket. Their parameter lists give no basis for choosing
        /// between each pair.
        /// </summary>
        List<PickedViewDto> GetPicked(Principal p, Guid pickTicketId);
        Task<List<PickedViewDto>> GetPickedAsync(Principal p, Guid pickTicketId);

        List<PickedViewDto> GetPickedByTicket(Principal p, Guid pickTicketId);
        Task<List<PickedViewDto>> GetPickedByTicketAsync(Principal p, Guid pickTicketId);

        List<ToPickViewDto> GetToPick(Principal p, Guid pickTicketId);
        Task<List<ToPickViewDto>> GetToPickAsync(Principal p, Guid pickTicketId);

        List<ToPickViewDto> GetToPickByTicket(Principal p, Guid pickTicketId);
        Task<List<ToPickViewDto>> GetToPickByTicketAsync(Principal p, Guid pickTicketId);

        /// <summary>
        /// Save carries a close flag that SavePickTicket lacks. Both take the header, its to-pick
        /// and picked line lists, and an isRequisition flag.
        /// </summary>
        void Save(Principal p, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool close, bool isRequisition);
        Task SaveAsync(Principal p, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool close, bool isRequisition);

        void SavePickTicket(Principal principal, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool isRequisition);
        Task SavePickTicketAsync(Principal principal, HeaderDto header, List<ToPickDto> toPick, List<PickedDto> picked, bool isRequisition);

        /// <summary>
        /// Single-line deletes are split by line kind: DeletePicked for picked lines, DeleteToPick
        /// for lines still to pick, while DeleteHeader works on the whole ticket id.
        /// </summary>
        void DeletePicked(Principal p, Guid pickedLineId);
        Task DeletePickedAsync(Principal p, Guid pickedLineId);

        IEnumerable<PickTicketFullStatus> GetStatuses(Principal p);
        Task<IEnumerable<PickTicketFullStatus>> GetStatusesAsync(Principal p);

        void DeleteToPick(Principal p, Guid lineId);
        Task DeleteToPickAsync(Principal p, Guid lineId);

        void DeleteHeader(Principal p, Guid pickTicketId);
        Task DeleteHeaderAsync(Principal p, Guid pickTicketId);

        /// <summary>
        /// Every filter is nullable, so any of them can be passed as null. statusId and stateId are
        /// bytes, which can hold each PickTicketStatus value from 1 to 12.
        /// </summary>
        List<PickTicketBrowserViewDto> GetPickTicketBrowserViews(
            Principal p,
            byte? statusId,
            byte? stateId,
            Guid? pickForId,
            Guid? assignedToId,
            DateTime? dateCreatedStart,
            DateTime? dateCreatedEnd,
            int? numberFrom, int? numberTo,
            Guid? stockpointId,
            Guid? pickFromId,
            Guid? requestedById,
            Guid? userId
        );

        Task<List<PickTicketBrowserViewDto>> GetPickTicketBrowserViewsAsync(
            Principal p,
            byte? statusId,
            byte? stateId,
            Guid? pickForId,
            Guid? assignedToId,
            DateTime? dateCreatedStart,
            DateTime? dateCreatedEnd,
            int? numberFrom, int? numberTo,
            Guid? stockpointId,
            Guid? pickFromId,
            Guid? requestedById,
            Guid? userId
        );

        /// <summary>
        /// Update takes its edits as an ADO.NET DataSet rather than the DTOs that Save uses.
        /// </summary>
        void Update(Principal p, DataSet ds);
        Task UpdateAsync(Principal p, DataSet ds);

        /// <summary>
        /// Status changes are named one per transition, not set through a general method taking a
        /// PickTicketStatus.
        /// </summary>
        void ChangePickTicketStatusToDraftFromReadyToPick(Principal principal, Guid pickTicketId);
        Task ChangePickTicketStatusToDraftFromReadyToPickAsync(Principal principal, Guid pickTicketId);

        /// <summary>
        /// Picked quantities can be read for a list of inventory key hash strings, or from a single
        /// PickedDto.
        /// </summary>
        List<PickedQuantityDto> GetPickedItemQuantities(Principal p, List<string> invKeyHashes);
        Task<List<PickedQuantityDto>> GetPickedItemQuantitiesAsync(Principal p, List<string> invKeyHashes);

        List<PickedQuantityDto> GetPickedItemQuantitiesByPicked(Principal p, PickedDto pickedDto);
        Task<List<PickedQuantityDto>> GetPickedItemQuantitiesByPickedAsync(Principal p, PickedDto pickedDto);

        /// <summary>
        /// Only the ticket id is passed, so the direction of the open/close change is not an
        /// argument.
        /// </summary>
        void ChangePickTicketStateOpenToFromClose(Principal principal, Guid pickTicketId);
        Task ChangePickTicketStateOpenToFromCloseAsync(Principal principal, Guid pickTicketId);
    }
}
