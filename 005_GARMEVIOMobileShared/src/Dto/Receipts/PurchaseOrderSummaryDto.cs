using System;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class PurchaseOrderSummaryDto
    {
        public Guid Id { get; set; }
        public string Number { get; set; } // ‐ PO Number
        /// <summary>
        /// Not nullable, so a missing status reads as 0 rather than null.
        /// </summary>
        public byte StatusId { get; set; }
        public string Vendor { get; set; } // Name from EntityDto
        public string ShipTo { get; set; }  // Name from EntityDto
        public string ShipToNumber { get; set; } // Number from EntityDto

    }
}
