/*
 * Describes one purchase-order line: its order and line ids, the ordered model's details and image
 * URL, and separate ordered, received and cancelled quantities.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class PurchaseOrderLineModelDto
    {
        public Guid PurchaseOrderId { get; set; }
        public Guid LineId { get; set; }
        public Guid? ModelId { get; set; }
        public string ItemType { get; set; }
        public string ModelNumber { get; set; }
        public string ModelDescription { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string SKU { get; set; }
        public int QuantityOrdered { get; set; }
        public int QuantityReceived { get; set; }
        public int QuantityCancelled { get; set; }
        public string ImageUrl { get; set; }
    }
}
