/*
 * Pick ticket header that pairs each from/for party, cost center and cost code as a nullable id
 * plus a display string, with dates, note, status and numbers.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickTicketDto
    {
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
        /// <summary>
        /// Non-nullable, so an unset RequestDate reads as DateTime.MinValue, whereas DueDate can be
        /// null.
        /// </summary>
        public DateTime RequestDate { get; set; }
        public DateTime? DueDate { get; set; }
        public string Note { get; set; }        
        /// <summary>
        /// An int? here, unlike the string Number used by most other records in this namespace.
        /// </summary>
        public int? Number { get; set; }
        public string Status { get; set; }
        public int? RequisitionNumber { get; set; }
    }
}
