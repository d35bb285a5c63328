namespace GARMEVIO.Purchasing.Contracts
{
    using System;

    /// <summary>
    ///     Dto for read only PurchaseOrderBrowserView.
    /// </summary>
    public class PurchaseOrderBrowserViewDto
    {
        /// <summary>
        ///     Gets or sets OrderId
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        ///     Gets or sets OrderNumber
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        ///     Gets or sets OrderDate
        /// </summary>
        public DateTime OrderDate { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedDeliveryDate
        /// </summary>
        public DateTime ExpectedDeliveryDate { get; set; }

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
        ///     Gets or sets CostCenterId
        /// </summary>
        public Guid CostCenterId { get; set; }

        /// <summary>
        ///     Gets or sets CostCenterNumber
        /// </summary>
        public string CostCenterNumber { get; set; }

        /// <summary>
        ///     Gets or sets CostCenterDescription
        /// </summary>
        public string CostCenterDescription { get; set; }

        /// <summary>
        ///     Gets or sets ShipToEntityId
        /// </summary>
        public Guid ShipToEntityId { get; set; }

        /// <summary>
        ///     Gets or sets ShipToEntityType
        /// </summary>
        public string ShipToEntityType { get; set; }

        /// <summary>
        ///     Gets or sets ShipToEntityNumber
        /// </summary>
        public string ShipToEntityNumber { get; set; }

        /// <summary>
        ///     Gets or sets ShipToEntityDescription
        /// </summary>
        public string ShipToEntityDescription { get; set; }

        /// <summary>
        ///     Gets or sets Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        ///     Gets or sets State
        /// </summary>
        public string State { get; set; }

        /// <summary>
        ///     Gets or sets Requisition
        /// </summary>
        public string Requisition { get; set; }

        /// <summary>
        ///     Gets or sets DocumentNumber
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets StatusId
        /// </summary>
        public byte StatusId { get; set; }

        /// <summary>
        ///     Gets or sets ParentStatusId
        /// </summary>
        public byte ParentStatusId { get; set; }
    }
}
