namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for read only browser item view.
    /// </summary>
    public class PurchaseOrderItemViewDto
    {
        /// <summary>
        ///     Gets or sets OrderId
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        ///     Gets or sets LineId
        /// </summary>
        public Guid LineId { get; set; }

        /// <summary>
        ///     Gets or sets ModelId
        /// </summary>
        public Guid ModelId { get; set; }

        /// <summary>
        ///     Gets or sets StatusId
        /// </summary>
        public byte StatusId { get; set; }

        /// <summary>
        ///     Gets or sets PONumber
        /// </summary>
        public string PONumber { get; set; }

        /// <summary>
        ///     Gets or sets Model
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets Category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        ///     Gets or sets Manufacturer
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        ///     Gets or sets Qty
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        ///     Gets or sets Cost
        /// </summary>
        public decimal? Cost { get; set; }

        /// <summary>
        ///     Gets or sets ExtCost
        /// </summary>
        public decimal? ExtCost { get; set; }

        /// <summary>
        ///     Gets or sets Vendor
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        ///     Gets or sets Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        ///     Gets or sets OrderDate
        /// </summary>
        public DateTime OrderDate { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedDate to be delivered
        /// </summary>
        public DateTime ExpectedDate { get; set; }

        /// <summary>
        ///     Gets or sets ShipTo entity
        /// </summary>
        public string ShipTo { get; set; }

        /// <summary>
        ///     Gets or sets ChargeTo entity
        /// </summary>
        public string ChargeTo { get; set; }

        /// <summary>
        ///     Gets or sets DocumentNumber
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        ///     Gets or sets RequisitionNumber
        /// </summary>
        public string RequisitionNumber { get; set; }
    }
}
