/*
 * Holds one assignment row and derives two display values from it: an icon file name chosen from
 * LocationType and a location label that IsStockpoint can override.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class AssignmentModel
    {
        public string Image
        {
            get
            {
                // Employee gets the user icon, Location and Stockpoint share the map icon, and any
                // other value, null included, gives null.
                switch (LocationType)
                {
                    case "Employee":
                        return "icon_user.png";
                    case "Location":
                    case "Stockpoint":
                        return "icon_map.png";
                    default:
                        return null;
                }
            }
        }

        public bool IsStockpoint { get; set; }
        public string Title { get; set; }
        public string LocationType { get; set; }
        public Guid ItemId { get; set; }
        /// <summary>
        /// IsStockpoint overrides LocationType here but not in Image, so the two can disagree.
        /// </summary>
        public string Location { get { return IsStockpoint ? "Stockpoint" : LocationType; } }
        public string InvKeyHash { get; set; }
        public string ItemNumber { get; set; }
        public int Quantity { get; set; }
        public DateTime ReturnDate { get; set; }
        public string Bin { get; set; }
        public Guid AssignedToId { get; set; }
        public string AssignedToName { get; set; }
    }
}
