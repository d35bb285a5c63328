namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for ReceiptHeader
    /// </summary>
    public class ReceiptHeaderDto
    {
        /// <summary>
        ///     Gets or sets Id
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets Number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedOn
        /// </summary>
        public DateTime ReceivedOn { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtLocationId
        /// </summary>
        public Guid ReceivedAtLocationId { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtNotes
        /// </summary>
        public string ReceivedAtNotes { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedByEntityId
        /// </summary>
        public Guid ReceivedByEntityId { get; set; }

        /// <summary>
        ///     Gets or sets Notes
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether IsOpen
        /// </summary>
        public bool IsOpen { get; set; }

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
        ///     Gets or sets SourceId
        /// </summary>
        public byte? SourceId { get; set; }
    }
}
