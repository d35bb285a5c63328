/*
 * Holds a pick ticket's header. The from and for sides each carry their own party, cost center and
 * cost code as id and name pairs, alongside the requester, responsible party, dates, numbers, note
 * and status.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class PickTicketModel
    {
        /// <summary>
        /// Most ids here are nullable and default to null; RequestDate is the only non-nullable
        /// date.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? FromId { get; set; }
        public string From { get; set; }
        public Guid? ForId { get; set; }
        public string For { get; set; }
        public Guid? RequestedById { get; set; }
        public string RequestedBy { get; set; }
        public Guid? FromCostCenterId { get; set; }
        public string FromCostCenter { get; set; }
        public Guid? ForCostCenterId { get; set; }
        public string ForCostCenter { get; set; }
        public Guid? FromCostCodeId { get; set; }
        public string FromCostCode { get; set; }
        public Guid? ForCostCodeId { get; set; }
        public string ForCostCode { get; set; }
        public Guid? ResponsiblePartyId { get; set; }
        public string ResponsiblePartyName { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? DueDate { get; set; }
        public string Note { get; set; }
        public int? TicketNumber { get; set; }
        public int? RequisitionNumber { get; set; }
        /// <summary>
        /// Status is kept both as free text and as the PickTicketStatus enum, and neither is
        /// derived from the other.
        /// </summary>
        public string Status { get; set; }
        public PickTicketStatus TicketStatus { get; set; }
    }
}
