namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for read only ReceivingBrowserView.
    /// </summary>
    public class ReceivingBrowserViewDto
    {
        /// <summary>
        ///     Gets or sets ReceiptHeaderId
        /// </summary>
        public Guid ReceiptHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets ReceiptNumber
        /// </summary>
        public string ReceiptNumber { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedOn
        /// </summary>
        public DateTime ReceivedOn { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedById
        /// </summary>
        public Guid ReceivedById { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedByDescription
        /// </summary>
        public string ReceivedByDescription { get; set; }

        /// <summary>
        ///     Gets or sets VendorId
        /// </summary>
        public Guid VendorId { get; set; }

        /// <summary>
        ///     Gets or sets VendorNumber
        /// </summary>
        public string VendorNumber { get; set; }

        /// <summary>
        ///     Gets or sets VendorName
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether IsOpen
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseOrderId
        /// </summary>
        public Guid PurchaseOrderId { get; set; }

        /// <summary>
        ///     Gets or sets PONumber
        /// </summary>
        public string PONumber { get; set; }

        /// <summary>
        ///     Gets or sets DocumentNumber
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtId
        /// </summary>
        public Guid ReceivedAtId { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtNumber
        /// </summary>
        public string ReceivedAtNumber { get; set; }

        /// <summary>
        ///     Gets or sets ReceivedAtDescription
        /// </summary>
        public string ReceivedAtDescription { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedDeliveryDate
        /// </summary>
        public DateTime ExpectedDeliveryDate { get; set; }

        /// <summary>
        ///     Gets or sets Requisition
        /// </summary>
        public string Requisition { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets CostCenter
        /// </summary>
        public string CostCenter { get; set; }

        /// <summary>
        ///     Gets or sets State
        /// </summary>
        public string State { get; set; }
    }
}
