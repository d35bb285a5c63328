namespace GARMEVIO.Purchasing.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    ///     Managed class for transfer of PurchaseOrders.
    /// </summary>
    public struct PurchaseOrder
    {
        /// <summary>
        ///     Gets or sets Header
        /// </summary>
        public PurchaseOrderHeader Header { get; set; }

        /// <summary>
        ///     Gets or sets Lines
        /// </summary>
        public IEnumerable<PurchaseOrderLineDto> Lines { get; set; }
    }
}
