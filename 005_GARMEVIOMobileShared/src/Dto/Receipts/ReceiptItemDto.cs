using System;
using GARMEVIO.Mobile.Shared.Interfaces;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    // Represents an item that can be received, along with the amount being received if any
    public class ReceiptItemDto
    {
        public Guid PurchaseOrderId { get; set; } // ‐ PO Id
        public Guid PurchaseOrderLineId { get; set; } // ‐ POLine Id
        /// <summary>
        /// The nullable ids stay null when no receipt or inventory item is linked; the purchase
        /// order ids cannot be null.
        /// </summary>
        public Guid? ReceiptItemId { get; set; } // ReceiptId if a matching Receipt exists
        public Guid? ItemId { get; set; }  // # From Inventory if any
        /// <summary>
        /// A plain string, not an enum, so checks must match these spellings exactly.
        /// </summary>
        public string ItemType { get; set; }    // "Unknown", "Inventory, "Tool" or "Equipment"
        public string ItemNumber { get; set; }
        public string ItemDescription { get; set; }
        public string Barcode { get; set; }
        public string SerialNumber { get; set; }
        public int QuantityReceived { get; set; } // Default is 0
        public string ImageUrl { get; set; } // ‐ Item Image
    }
}
