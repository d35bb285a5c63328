namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for read only PurchaseOrderLineReceiptView.
    /// </summary>
    public class PurchaseOrderLineReceiptViewDto
    {
        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderLineId
        /// </summary>
        public Guid PurchaseOrderLineId { get; set; }

        /// <summary>
        ///     Gets or sets ItemNumber
        /// </summary>
        public string ItemNumber { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets QuantityReceived
        /// </summary>
        public int QuantityReceived { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptNumber
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedOn
        /// </summary>
        public DateTime ReceivedOn { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtLocationId
        /// </summary>
        public Guid ReceivedAtLocationId { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtLocation
        /// </summary>
        public string ReceivedAtLocation { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedByEntityId
        /// </summary>
        public Guid ReceivedByEntityId { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedByEntity
        /// </summary>
        public string ReceivedByEntity { get; set; }
    }
}
