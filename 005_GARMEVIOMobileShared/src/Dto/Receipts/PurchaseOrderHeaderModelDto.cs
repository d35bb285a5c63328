/*
 * Carries a purchase order's header as one flat record. It holds the order's identity and status,
 * the ordering user, vendor contact and address, and the destination entity with its address and
 * supervisor. It also holds an optional cost center, cost code and shipping method, plus dates.
 * Each reference appears as an id next to its display text.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class PurchaseOrderHeaderModelDto
    {
        public Guid PurchaseOrderId { get; set; }
        public byte StatusId { get; set; }
        public string PONumber { get; set; }
        /// <summary>
        /// OrderDate and ExpectedDeliveryDate are DateTimeOffset, so they keep their UTC offset.
        /// They are not nullable, so unset values read as DateTimeOffset.MinValue.
        /// </summary>
        public DateTimeOffset OrderDate { get; set; }
        public Guid OrderedById { get; set; }
        public string OrderedBy { get; set; }
        public string Requisition { get; set; }
        public Guid VendorId { get; set; }
        public string VendorName { get; set; }
        public string VendorAddress { get; set; }
        public string VendorAddress2 { get; set; }
        public string VendorCity { get; set; }
        public string VendorState { get; set; }
        public string VendorZip { get; set; }
        public string VendorContact { get; set; }
        public string VendorContactPhone { get; set; }
        public string VendorNotes { get; set; }
        public Guid DestinationEntityId { get; set; }
        public string DestinationEntityNumber { get; set; }
        public string DestinationEntityName { get; set; }
        public string DestinationNotes { get; set; }
        /// <summary>
        /// Cost center, cost code and shipping method are optional ids. The vendor, ordering user
        /// and destination ids are required and read as Guid.Empty when unset.
        /// </summary>
        public Guid? CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public Guid? CostCodeId { get; set; }
        public string CostCodeName { get; set; }

        public string DestinationEntityAddress { get; set; }
        public string DestinationEntityAddress2 { get; set; }
        public string DestinationEntityCity { get; set; }
        public string DestinationEntityState { get; set; }
        public string DestinationEntityZip { get; set; }
        public string DestinationEntityPhone { get; set; }
        public string DestinationEntitySupervisor { get; set; }
        public string DestinationEntitySupervisorPhone { get; set; }
        public Guid? ShippingMethodId { get; set; }
        public string ShippingMethodName { get; set; }
        public DateTimeOffset ExpectedDeliveryDate { get; set; }
        public string Notes { get; set; }
    }
}
