using System;

namespace GARMEVIO.Returns.Contracts
{
    /// <summary>
    /// An item and the quantity of it that IReturnsService puts on a return.
    /// </summary>
    public class ReturnItemIdQuantity
    {
        public Guid ItemId { get; set; }
        public int Quantity { get; set; }
    }
}
