/*
 * Holds one equipment usage log entry. It has the item's descriptive fields, start and end dates,
 * hours used, operator, project, cost allocation, creation and modification audit fields, and a
 * latitude/longitude position.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class EquipmentUsageLogModel
    {
        public string OrgId { get; set; }

        public Guid RecordId { get; set; }

        public string Number { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Operator, Project and CostCode may be null. CostCenter is non-nullable and holds
        /// Guid.Empty when unset.
        /// </summary>
        public Guid? Operator { get; set; }

        public Guid? Project { get; set; }

        public Guid CostCenter { get; set; }

        public Guid? CostCode { get; set; }

        public Guid ItemId { get; set; }

        /// <summary>
        /// HoursUsed is stored as given. Nothing here computes it from StartDate and EndDate.
        /// </summary>
        public decimal HoursUsed { get; set; }

        public bool Temp { get; set; }

        public string Model { get; set; }

        public string ItemType { get; set; }

        public Guid? MasterId { get; set; }

        public string Description { get; set; }

        public string Manufacturer { get; set; }

        public string ItemNumber { get; set; }

        public string CreatedBy { get; set; }

        public Guid? CreatedById { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string ModifiedBy { get; set; }

        public Guid? ModifiedById { get; set; }

        public DateTime? ModifiedON { get; set; }

        public string CostCentersDescription { get; set; }

        public string OperatorName { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
