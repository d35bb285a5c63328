/*
 * Lightweight entity view with a parent link and a stockpoint flag; Latitude and Longitude are
 * non-nullable decimals, so a missing position reads as 0.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class EntitySummaryDto
    {
        public Guid Id { get; set; }

        public Guid? ParentId { get; set; }

        public string EntityType { get; set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public bool IsStockpoint { get; set; }

        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }
    }
}
