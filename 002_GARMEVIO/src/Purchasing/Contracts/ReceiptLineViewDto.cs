namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for ReceiptLineView
    /// </summary>
    public class ReceiptLineViewDto
    {
        /// <summary>
        ///     Gets or sets ReceiptLineId
        /// </summary>
        public Guid ReceiptLineId { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptHeaderId
        /// </summary>
        public Guid ReceiptHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderLineId
        /// </summary>
        public Guid PurchaseOrderLineId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets MasterId
        /// </summary>
        public Guid? MasterId { get; set; }

        /// <summary>
        ///     Gets or sets ItemNumber
        /// </summary>
        public string ItemNumber { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        ///     Gets or sets QuantityOrdered
        /// </summary>
        public int QuantityOrdered { get; set; }

        /// <summary>
        ///     Gets or sets QuantityReceived
        /// </summary>
        public int QuantityReceived { get; set; }

        /// <summary>
        ///     Gets or sets QuantityCancelled
        /// </summary>
        public int QuantityCancelled { get; set; }

        /// <summary>
        ///     Gets or sets CostCenterId
        /// </summary>
        public Guid? CostCenterId { get; set; }

        /// <summary>
        ///     Gets or sets CostCodeId
        /// </summary>
        public Guid? CostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Bill
        /// </summary>
        public bool Bill { get; set; }

        /// <summary>
        ///     Gets or sets UomDescription
        /// </summary>
        public string UomDescription { get; set; }

        /// <summary>
        ///     Gets or sets ActualPrice
        /// </summary>
        public decimal ActualPrice { get; set; }

        /// <summary>
        ///     Gets or sets ItemType
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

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
        ///     Gets or sets Manufacturer
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        ///     Gets or sets Model
        /// </summary>
        public string Model { get; set; }
    }
}
