using System;
using GARMEVIO.Mobile.Core.ViewModels;
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A line of the pending move ticket; Hash is the inventory-key hash of a quantity line.
    /// </summary>
    public class SqlMoveItem
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public Guid ToolId { get; set; }
        public string Name { get; set; }
        public string ModelDescription { get; set; }
        public Guid ModelId { get; set; }
        public string Hash { get; set; }
        public int Quantity { get; set; }
        public string ItemNumber { get; set; }
        public string ImageUrl { get; set; }
        public ItemType Type { get; set; }
        public string KitNumber { get; set; }
        public bool Retired { get; set; }
        public string MeterLevel { get; set; }
    }
}
