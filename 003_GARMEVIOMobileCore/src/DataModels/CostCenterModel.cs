using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A cost center to choose; AllowSelectGlobalCostCodes lets its cost codes include the global ones.
    /// </summary>
    public class CostCenterModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool AllowSelectGlobalCostCodes { get; set; }
    }
}
