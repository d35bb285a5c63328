/*
 * Describes a fuel card with two card numbers, the item and entity it may be assigned to, an
 * integer status, audit fields, and display text for assignment and item.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class FuelCardDto
    {
        public Guid? FuelCardId { get; set; }

        public string OrgId { get; set; }

        public string CardNumber { get; set; }

        public string CardNumber2 { get; set; }

        public string ItemNumber { get; set; }

        public Guid? ItemId { get; set; }

        public Guid? EntityId { get; set; }

        /// <summary>
        /// An int here while FuelCardImportDto carries Status as a string, so imported values need
        /// converting.
        /// </summary>
        public int Status { get; set; }

        public DateTime? CreatedOn { get; set; }

        public Guid? CreatedById { get; set; }

        public string CreatedBy { get; set; }

        public Guid? ModifiedById { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedBy { get; set; }

        public bool Deleted { get; set; }

        public string Assignment { get; set; }

        public string ItemDescription { get; set; }
    }
}
