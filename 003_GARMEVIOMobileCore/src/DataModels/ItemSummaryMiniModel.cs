/*
 * Compact item summary for list display: an id, category, image URL, two text lines, master
 * number, transfer flag and a requested quantity.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ItemSummaryMiniModel
    {
        public Guid Id { get; set; }

        public string Category { get; set; }
        public string ImageUrl { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }

        public string MasterNumber { get; set; }
        public bool IsTransferable { get; set; }

        public int RequestedQuantity { get; set; }
    }
}
