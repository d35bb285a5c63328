/*
 * Repeats every HeaderDto field and adds display strings for the creator, the assignee, both ends
 * with their centers and codes, and the requester, so one object can both identify a header and
 * show it.
 */
namespace GARMEVIO.Pick.Contracts
{
    using System;
    public class HeaderViewDto
    {

        /// <summary>
        /// Text counterparts of the id fields below. Nothing links them, so whatever fills this
        /// object must set both sides consistently.
        /// </summary>
        public string CreatedBy { get; set; }
        public string AssignedTo { get; set; }
        public string ToCenter { get; set; }
        public string ToCode { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string FromCode { get; set; }
        public string FromCenter { get; set; }
        public string RequestedBy { get; set; }


        /// <summary>
        /// From here the fields match HeaderDto one for one, so a change to either class should be
        /// made in the other as well.
        /// </summary>
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public Guid CreatedById { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid StockpointId { get; set; }
        public Guid? TemplateId { get; set; }
        public Guid ToId { get; set; }
        public Guid? ToCenterId { get; set; }
        public Guid? ToCodeId { get; set; }
        public Guid FromId { get; set; }
        public Guid? FromCenterId { get; set; }
        public Guid? FromCodeId { get; set; }
        public Guid? RequestedById { get; set; }
        public Guid? AssignedToId { get; set; }
        // cached record number
        public int Number { get; set; }
        public string Note { get; set; }
        public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// PickedById has no matching name string among the display fields above.
        /// </summary>
        public Guid? PickedById { get; set; }
        public byte StatusId { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public Guid? OriginationId { get; set; }
        public string OriginationType { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// (# for STA) or (# for PICK)
        /// </summary>
        public string PickTicketNumber { get; set; }
    }
}
