/*
 * Holds a location's identity, cost links and contact fields. Both its icon and its type label are
 * derived from the single IsStockpoint flag, so the two always agree.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class LocationModel
    {
        public Guid Id { get; set; }
        public string Description { get; set; }
        public Guid? CostCenterId { get; set; }
        public Guid? CostCodeId { get; set; }
        public string EntityType { get; set; }
        public bool IsStockpoint { get; set; }

        public string ImageUrl
        {
            get
            {
                if (IsStockpoint)
                {
                    return "icon_forklift.png";
                }
                return "icon_crane.png";
            }
        }

        /// <summary>
        /// Only "Stockpoint" or "Location" can come back, the same two strings that
        /// AssignmentModel's Image switch maps to the map icon.
        /// </summary>
        public string LocationType
        {
            get
            {
                if (IsStockpoint)
                {
                    return "Stockpoint";
                }
                return "Location";
            }
        }

        public string Number { get; set; }
        public string Supervisor { get; set; }
        public string Notes { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }

        /// <summary>
        /// A new instance reads "Location" as its description until the caller assigns another.
        /// </summary>
        public LocationModel()
        {
            Description = "Location";
        }
    }
}
