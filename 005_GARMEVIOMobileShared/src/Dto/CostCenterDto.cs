/*
 * Cost center record with its customer, manager, date range, billing and rate sheet settings as
 * plain settable properties. Most ids and dates are nullable, so any of them can be left unset,
 * while the flags and LastPostingNumber fall back to false and 0.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CostCenterDto
    {
        public string OrgId { get; set; }
        public Guid Id { get; set; }
        public string Description { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Nullable, so a cost center need not name a stockpoint.
        /// </summary>
        public Guid? StockpointId { get; set; }
        public bool Deleted { get; set; }
        public bool Inactive { get; set; }
        public Guid? CustomerId { get; set; }
        public string Customer { get; set; }
        public Guid? ManagerId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Notes { get; set; }
        public DateTime? CutoffDate { get; set; }
        /// <summary>
        /// Non-nullable int, so an unset value reads as 0.
        /// </summary>
        public int LastPostingNumber { get; set; }
        public DateTime? LastCalcDate { get; set; }
        public Guid? ShippingCostCodeId { get; set; }
        public Guid? TaxCostCodeId { get; set; }
        public bool UseBilling { get; set; }
        public string Suffix { get; set; }
        public bool HasCode { get; set; }
        /// <summary>
        /// Both rate sheet fields are nullable Guids; null leaves that rate sheet unset.
        /// </summary>
        public Guid? RateSheetTools { get; set; }
        public Guid? RateSheetMaterials { get; set; }
        public bool AllowSelectGlobalCostCodes { get; set; }
    }
}
