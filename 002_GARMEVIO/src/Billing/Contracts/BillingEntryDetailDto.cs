/*
 * Carries one billing entry's details as a flat set of auto-properties with no behavior, so any
 * value in it, derived or not, comes from whoever fills it.
 */
namespace GARMEVIO.Billing.Contracts
{
    using System;

    public class BillingEntryDetailDto
    {
        public string CostCenter { get; set; }
        public string CostCode { get; set; }
        public string RateSheetType { get; set; }
        public string RateSheetNumber { get; set; }
        public string RateSheet { get; set; }
        public string ItemType { get; set; }
        public string Category { get; set; }
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public string BillingCalculationMethod { get; set; }
        public decimal BreakdownHours { get; set; }
        public decimal BreakdownDays { get; set; }
        public decimal BreakdownWeeks { get; set; }
        public decimal BreakdownMonths { get; set; }
        public decimal Potential { get; set; }
        public decimal Hours { get; set; }

        /// <summary>
        /// Rate is kept as text, unlike the decimal RatePerHour beside it, so arithmetic on it
        /// needs parsing first.
        /// </summary>
        public string Rate { get; set; }

        public decimal RatePerHour { get; set; }
        public string GlChargeNumber { get; set; }
        public string GlCreditNumber { get; set; }
        public string TransactionType { get; set; }
        public string TransactionTypeIn { get; set; }
        /// <summary>
        /// These four range bounds are strings, while StartTime and EndTime below are DateTime
        /// values; nothing here keeps the two forms in step.
        /// </summary>
        public string StartFrom { get; set; }
        public string StartTo { get; set; }
        public string EndFrom { get; set; }
        public string EndTo { get; set; }
        /// <summary>
        /// As non-nullable DateTime, an unset StartTime, EndTime, CreatedOn or CutOffDate reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public decimal ChargeEach { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// ExtendedTotal is stored, not computed from ChargeEach and Quantity, so it holds whatever
        /// value was assigned.
        /// </summary>
        public decimal ExtendedTotal { get; set; }
        public string EntryType { get; set; }
        public string LastAssignment { get; set; }
        public string Notes { get; set; }
        public string StartTransactionNumber { get; set; }
        public string EndTransactionNumber { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime CutOffDate { get; set; }
        public string Project { get; set; }
    }
}
