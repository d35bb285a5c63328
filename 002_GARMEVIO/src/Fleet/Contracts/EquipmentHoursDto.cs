/*
 * Records an equipment hours reading for an item, with optional audit fields, a byte source code
 * and an optional related record id.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class EquipmentHoursDto
    {
        public Guid? EquipmentHoursId { get; set; }

        public string OrgId { get; set; }

        public Guid ItemId { get; set; }

        public double? EquipmentHours { get; set; }

        public DateTime? CreatedOn { get; set; }

        public Guid? CreatedById { get; set; }

        public string CreatedBy { get; set; }

        public byte SourceId { get; set; }

        public Guid? RecordId { get; set; }
    }
}
