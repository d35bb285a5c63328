using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A location or employee with its default cost center and cost code; Guid.Empty means none.
    /// </summary>
    public class EntityModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public EntityType Type { get; set; }
        public Guid CostCenterId { get; set; }
        public Guid CostCodeId { get; set; }

        public bool HasCostCenter => CostCenterId != Guid.Empty;
        public bool HasCostCode => CostCodeId != Guid.Empty;
    }
}
