/*
 * Holds one row of a pick ticket listing. It has status and state as both text and byte ids,
 * number and dates, display names for people and places with their ids, cost code descriptions,
 * and counts of items and collaboration messages.
 */
namespace GARMEVIO.Pick.Contracts
{
    using System;
    public class PickTicketBrowserViewDto
    {
        public string Status { get; set; }
        public string State { get; set; }
        public int Number { get; set; }
        public DateTime CreatedOn { get; set; }
        public string PickFor { get; set; }
        public string AssignedTo { get; set; }
        public string PickedBy { get; set; }
        public string PickFrom { get; set; }
        public string RequestedBy { get; set; }
        public DateTime? PickDueDate { get; set; }
        public DateTime? ReturnDate { get; set; }

        /* Guids for Org, and kit, and user, transfer locations */
        public Guid PickForId { get; set; }
        public Guid PickFromId { get; set; }
        /// <summary>
        /// AssignedToId and RequestedById are nullable, while PickForId and PickFromId are required
        /// Guids.
        /// </summary>
        public Guid? AssignedToId { get; set; }
        public Guid? RequestedById { get; set; }

        public Guid PickTicketId { get; set; }  //use for deletion from browser
        public byte StatusId { get; set; }
        public byte StateId { get; set; }
        public string OrgId { get; set; }
        public Guid? OriginationId { get; set; }
        public string OriginationType { get; set; }
        public string ToCostCodeDescription { get; set; }
        public string FromCostCodeDescription { get; set; }
        /// <summary>
        /// Counts default to zero when unset, which looks the same as a ticket with no items or
        /// messages.
        /// </summary>
        public int ItemCount { get; set; }
        public int CollaborateCount { get; set; }
        public int CollaborateReadMessageCount { get; set; }
        public bool CheckForReOpenPicKTicket { get; set; }
        /// <summary>
        /// Text number kept alongside the int Number above; this row holds both.
        /// </summary>
        public string PickTicketNumber { get; set; }
        public int? SourceId { get; set; }
    }
}
