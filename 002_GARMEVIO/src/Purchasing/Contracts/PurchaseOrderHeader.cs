namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Managed class for transfer of PurchaseOrderHeader.
    /// </summary>
    public struct PurchaseOrderHeader
    {
        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets Number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        ///     Gets or sets VendorId
        /// </summary>
        public Guid VendorId { get; set; }

        /// <summary>
        ///     Gets or sets VendorNotes
        /// </summary>
        public string VendorNotes { get; set; }

        /// <summary>
        ///     Gets or sets DestinationEntityId
        /// </summary>
        public Guid DestinationEntityId { get; set; }

        /// <summary>
        ///     Gets or sets DestinationEntityNotes
        /// </summary>
        public string DestinationEntityNotes { get; set; }

        /// <summary>
        ///     Gets or sets CostCenterId
        /// </summary>
        public Guid? CostCenterId { get; set; }

        /// <summary>
        ///     Gets or sets CostCodeId
        /// </summary>
        public Guid? CostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether ValvoToBilled
        /// </summary>
        public bool ValvoToBilled { get; set; }

        /// <summary>
        ///     Gets or sets OrderedById
        /// </summary>
        public Guid OrderedById { get; set; }

        /// <summary>
        ///     Gets or sets Requisition
        /// </summary>
        public string Requisition { get; set; }

        /// <summary>
        ///     Gets or sets ShippingMethodId
        /// </summary>
        public Guid? ShippingMethodId { get; set; }

        /// <summary>
        ///     Gets or sets OrderDate
        /// </summary>
        public DateTime OrderDate { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedDeliveryDate
        /// </summary>
        public DateTime ExpectedDeliveryDate { get; set; }

        /// <summary>
        ///     Gets or sets StatusId
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        ///     Gets or sets DocumentNumber
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        ///     Gets or sets Notes
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        ///     Gets or sets PrimaryReceivingEntityId
        /// </summary>
        public Guid? PrimaryReceivingEntityId { get; set; }

        /// <summary>
        ///     Gets or sets ShippingCharges
        /// </summary>
        public decimal? ShippingCharges { get; set; }

        /// <summary>
        ///     Gets or sets TaxCharges
        /// </summary>
        public decimal? TaxCharges { get; set; }

        /// <summary>
        ///     Gets or sets ShippingCostCodeId
        /// </summary>
        public Guid? ShippingCostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets TaxCostCodeId
        /// </summary>
        public Guid? TaxCostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets CreatedById
        /// </summary>
        public Guid CreatedById { get; set; }

        /// <summary>
        ///     Gets or sets CreatedBy
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedById
        /// </summary>
        public Guid ModifiedById { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedBy
        /// </summary>
        public string ModifiedBy { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedOn
        /// </summary>
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Deleted
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        ///     Gets or sets SourceId
        /// </summary>
        public byte? SourceId { get; set; }

        /// <summary>
        ///     Gets or sets StockpointId
        /// </summary>
        public Guid? StockpointId { get; set; }
    }
}
