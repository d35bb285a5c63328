using System;

namespace GARMEVIO.Returns.Contracts
{
    /// <summary>
    /// One line of a return ticket: the item, its model and the quantity returned.
    /// </summary>
    public class ReturnTicketLineDto
    {
        public Guid ItemId { get; set; }
        public Guid ModelId { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public int Quantity { get; set; }
    }
}
