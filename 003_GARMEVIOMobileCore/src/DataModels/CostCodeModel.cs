using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A cost code to choose; CostCenterId is null for a global cost code.
    /// </summary>
    public class CostCodeModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid? CostCenterId { get; set; }
    }
}
