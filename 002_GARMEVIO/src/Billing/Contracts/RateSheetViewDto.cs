/*
 * Combines rate sheet line values with master item fields, period totals and percentage fields in
 * one flat set of properties with no logic.
 */
using System;

namespace GARMEVIO.Billing.Contracts
{
	public class RateSheetViewDto
	{
        public Guid RateSheetId { get; set; }
		public string MasterNumber { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public decimal? BaseCost { get; set; }
        /// <summary>
        /// BillingCalculationMethodsId is a nullable int here, while RateSheetLineDto types it as a
        /// non-nullable enum, so copying between them needs a cast and a null check.
        /// </summary>
        public int? BillingCalculationMethodsId { get; set; }
        public decimal? InitialCharge { get; set; }
        public decimal? ReturnCharge { get; set; }
        public decimal? HourlyRate { get; set; }
        public decimal? DailyRate { get; set; }
        public decimal? WeeklyRate { get; set; }
        public decimal? MonthlyRate { get; set; }
        public decimal? MaintenanceRate { get; set; }
        public decimal? IdleRate { get; set; }
        /// <summary>
        /// MaxPeriod appears as a nullable decimal next to MaxPeriodEnabled; RateSheetLineDto has
        /// the flag but no such amount.
        /// </summary>
        public decimal? MaxPeriod { get; set; }
        public bool MinChargeEnabled { get; set; }
        public decimal? MinCharge { get; set; }
        public bool MaxChargeEnabled { get; set; }
        public decimal? MaxCharge { get; set; }
        public bool LossChargeEnabled { get; set; }
        public decimal? LossCharge { get; set; }
        public string ChargeAccountNo { get; set; }
        public string CreditAccountNo { get; set; }
        /// <summary>
        /// EntryType is an int here, whereas RateSheetLineDto types it as an enum.
        /// </summary>
        public int EntryType { get; set; }
		/// <summary>
		/// CalculationMethod holds text next to the numeric BillingCalculationMethodsId; nothing
		/// keeps the two consistent.
		/// </summary>
		public string CalculationMethod { get; set; }

		public Guid MasterId { get; set; }
        public bool DoNotBill { get; set; }
        public Guid RateSheetLineId { get; set; }
        public decimal? MinimumChargeHours { get; set; }
        public decimal? MaintenanceRatePromoteAt { get; set; }
        public bool MaintenanceRateEnabled { get; set; }
        public Guid? CostCodeId { get; set; }
        public bool IdleRateEnabled { get; set; }
        public bool MaxPeriodEnabled { get; set; }
        public string ItemType { get; set; }
        public Guid? EmployeeTypeId { get; set; }
        public bool LossChargeDeductFromTotal { get; set; }
        public string Model { get; set; }
        public bool MaintenanceRateEnabledAtJob { get; set; }
        public bool MaxChargeEnabledAtJob { get; set; }
        /// <summary>
        /// The three totals are non-nullable decimals, so an unset total reads 0 rather than null,
        /// unlike the nullable rates above.
        /// </summary>
        public decimal DailyTotal { get; set; }
        public decimal WeeklyTotal { get; set; }
        public decimal MonthlyTotal { get; set; }
        public bool RelatedRow { get; set; }
        /// <summary>
        /// The percentage fields are all nullable decimals stored apart from the amounts they sit
        /// beside; nothing here applies a percent to its amount.
        /// </summary>
        public decimal? LossChargePercent { get; set; }
        public decimal? HourlyRatePercent { get; set; }
        public decimal? DailyRatePercent { get; set; }
        public decimal? WeeklyRatePercent { get; set; }
        public decimal? MonthlyRatePercent { get; set; }
        public decimal? MaxChargePercent { get; set; }
        public decimal? MinimumChargePercent { get; set; }
        public decimal? InitialChargePercent { get; set; }
        public decimal? ReturnCreditPercent { get; set; }
    }
}
