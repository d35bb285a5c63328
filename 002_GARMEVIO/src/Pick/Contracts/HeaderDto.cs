/*
 * Holds one pick header record: stockpoint, from and to ids with optional center and code ids,
 * people ids, a status byte, dates, note, numbers and origin. HeaderViewDto repeats these fields
 * and adds display names.
 */
namespace GARMEVIO.Pick.Contracts
{
    using System;
    public class HeaderDto
    {

        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public Guid CreatedById { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid StockpointId { get; set; }
        public Guid? TemplateId { get; set; }
        public Guid ToId { get; set; }
        public Guid? ToCenterId { get; set; }
        public Guid? ToCodeId { get; set; }
        /// <summary>
        /// FromId and ToId are required Guids; the center and code ids beside them are nullable.
        /// </summary>
        public Guid FromId { get; set; }
        public Guid? FromCenterId { get; set; }
        public Guid? FromCodeId { get; set; }
        public Guid? RequestedById { get; set; }
        public Guid? AssignedToId { get; set; }
        // cached record number
        public int Number { get; set; }
        public string Note { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public Guid? PickedById { get; set; }
        /// <summary>
        /// Status as a raw byte; PickTicketFullStatus maps a PickTicketStatus to a name, a parent
        /// name and a parent byte id.
        /// </summary>
        public byte StatusId { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public Guid? OriginationId { get; set; }
        public string OriginationType { get; set; }
        /// <summary>
        /// A nullable int, unlike the Guid ids, so when no source is set it reads as null.
        /// </summary>
        public int? SourceId { get; set; }

        /// <summary>
        /// (# for STA) or (# for PICK)
        /// </summary>
        public string PickTicketNumber { get; set; }

    }

}
