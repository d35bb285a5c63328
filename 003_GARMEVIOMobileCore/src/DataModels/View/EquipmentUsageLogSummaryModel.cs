/*
 * Display row in which HoursUsedDisplay and CreatedOn are preformatted strings set by the caller,
 * not derived from HoursUsed here.
 */
namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class EquipmentUsageLogSummaryModel
    {
        public string ItemNumber { get; set; }

        public string Description { get; set; }

        public decimal HoursUsed { get; set; }

        public string HoursUsedDisplay { get; set; }

        public string CreatedOn { get; set; }

        public bool IsEvenRow { get; set; }

    }
}
