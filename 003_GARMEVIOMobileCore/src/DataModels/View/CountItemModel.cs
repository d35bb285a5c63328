/*
 * Describes one item in a count: its identifying and descriptive fields, the tools counted against
 * it, and the expected and counted totals.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class CountItemModel
    {
        public Guid ItemId { get; set; }

        public string Description { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string Category { get; set; }

        public string Bin { get; set; }

        public string ItemNumber { get; set; }

        public string BarCode { get; set; }

        public string SerialNumber { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// True only on an exact match. For example, 3 counted of 5 expected is false, and so is 6
        /// of 5.
        /// </summary>
        public bool IsCounted => this.CountedValue == this.ExpectedValue;

        public List<ToolModel> CountedItems { get; set; }

        public int ExpectedValue { get; set; }

        public int CountedValue { get; set; }

    }
}
