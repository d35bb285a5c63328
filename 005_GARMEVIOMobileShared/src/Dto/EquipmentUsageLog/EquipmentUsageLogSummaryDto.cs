/*
 * Holds one equipment usage summary row, keeping hours both as a number and as text.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto.EquipmentUsageLog
{
    public class EquipmentUsageLogSummaryDto
    {
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public decimal HoursUsed { get; set; }
        public string HoursUsedDisplay { get; set; }
        /// <summary>
        /// Nullable, so a row may have no creation time.
        /// </summary>
        public DateTime? CreatedOn { get; set; }
        public bool IsEvenRow { get; set; }
    }
}
