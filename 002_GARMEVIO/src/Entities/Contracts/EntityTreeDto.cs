/*
 * Holds the subset of EntityDto fields that names an entity, its stockpoint and optional parent,
 * plus the inactive flag.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class EntityTreeDto
    {
        public Guid Id { get; set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public bool IsStockpoint { get; set; }

        public Guid? ParentId { get; set; }

        public Guid StockpointId { get; set; }

        public bool Inactive { get; set; }
    }
}
