/*
 * Tracks one model line on a pick: the requested and picked counts, the picked ToolModel items and
 * the status flags.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class PickModelModel
    {
        public Guid ModelId { get; set; }
        public Guid ToPickLineId { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Category { get; set; }
        public string Bin { get; set; }
        public string ImageUrl { get; set; }
        public int RequestedAmount { get; set; }
        public int PickedAmount { get; set; }
        /// <summary>
        /// Clamped at zero, so 7 picked against 5 requested gives 0, not -2.
        /// </summary>
        public int BalanceAmount => Math.Max(0, RequestedAmount - PickedAmount);
        public bool IsPicked { get; set; }
        public bool IsTransferred { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until assigned.
        /// </summary>
        public List<ToolModel> PickedItems { get; set; }
    }
}
