namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for ReceiptLine
    /// </summary>
    public class ReceiptLineDto
    {
        /// <summary>
        ///     Gets or sets ReceiptLineId
        /// </summary>
        public Guid? ReceiptLineId { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptHeaderId
        /// </summary>
        public Guid ReceiptHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderLineId
        /// </summary>
        public Guid PurchaseOrderLineId { get; set; }

        /// <summary>
        ///     Gets or sets QuantityReceived
        /// </summary>
        public int QuantityReceived { get; set; }

        /// <summary>
        ///     Gets or sets ActualPrice
        /// </summary>
        public double ActualPrice { get; set; }

        /// <summary>
        ///     Gets or sets CreatedById
        /// </summary>
        public Guid? CreatedById { get; set; }

        /// <summary>
        ///     Gets or sets CreatedBy
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedById
        /// </summary>
        public Guid? ModifiedById { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedBy
        /// </summary>
        public string ModifiedBy { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedOn
        /// </summary>
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }
    }
}
