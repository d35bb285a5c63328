namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for ReceiptItem
    /// </summary>
    public class ReceiptItemDto
    {
        /// <summary>
        ///     Gets or sets ReceiptItemId
        /// </summary>
        public Guid? ReceiptItemId { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptLineId
        /// </summary>
        public Guid? ReceiptLineId { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptHeaderId
        /// </summary>
        public Guid? ReceiptHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderLineId
        /// </summary>
        public Guid PurchaseOrderLineId { get; set; }

        /// <summary>
        ///     Gets or sets ItemId
        /// </summary>
        public Guid? ItemId { get; set; }

        /// <summary>
        ///     Gets or sets ItemType
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        ///     Gets or sets ItemNumber
        /// </summary>
        public string ItemNumber { get; set; }

        /// <summary>
        ///     Gets or sets ItemDescription
        /// </summary>
        public string ItemDescription { get; set; }

        /// <summary>
        ///     Gets or sets Barcode
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        ///     Gets or sets SerialNumber
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        ///     Gets or sets QuantityReceived
        /// </summary>
        public int QuantityReceived { get; set; }

        /// <summary>
        ///     Gets or sets ImageUrl
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        ///     Gets or sets ActualPrice
        /// </summary>
        public decimal? ActualPrice { get; set; }
    }
}
