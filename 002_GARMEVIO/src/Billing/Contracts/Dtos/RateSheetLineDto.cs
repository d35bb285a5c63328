/*
 * Holds one rate sheet line: charges and rates as nullable decimals, most optional charges paired
 * with a bool toggle, plus account numbers and flags.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class RateSheetLineDto
	{
		public Guid RateSheetLineId { get; set; }

		public string OrgId { get; set; }

		public Guid RateSheetId { get; set; }

		public Guid ModelId { get; set; }

		/// <summary>
		/// EntryType and BillingCalculationMethodsId are enum-typed, so any int cast to those enums
		/// is still accepted by the setter.
		/// </summary>
		public Enums.RateSheetEntryType EntryType { get; set; }

		public bool RelatedRow { get; set; }

		public string Description { get; set; }

		public decimal BaseCost { get; set; }

		public Enums.BillingCalculationMethod BillingCalculationMethodsId { get; set; }

		public decimal? InitialCharge { get; set; }

		public decimal? ReturnCharge { get; set; }

		/// <summary>
		/// The four period rates are independently nullable; a null rate is distinct from a rate of
		/// zero.
		/// </summary>
		public decimal? HourlyRate { get; set; }

		public decimal? DailyRate { get; set; }

		public decimal? WeeklyRate { get; set; }

		public decimal? MonthlyRate { get; set; }

		/// <summary>
		/// Each toggle sits beside a nullable amount, so a line can be enabled with a null amount
		/// or disabled with a value; readers must check both.
		/// </summary>
		public bool MaintenanceRateEnabled { get; set; }

		public decimal? MaintenanceRate { get; set; }

		public decimal? MaintenanceRatePromoteAt { get; set; }

		public bool IdleRateEnabled { get; set; }

		public decimal? IdleRate { get; set; }

		public bool MinChargeEnabled { get; set; }

		public decimal? MinimumChargeHours { get; set; }

		public decimal? MinCharge { get; set; }

		public bool MaxChargeEnabled { get; set; }

		public decimal? MaxCharge { get; set; }

		public bool LossChargeEnabled { get; set; }

		public decimal? LossCharge { get; set; }

		public string ChargeAccountNo { get; set; }

		public string CreditAccountNo { get; set; }

		public bool DoNotBill { get; set; }

		public Guid? CostCodeId { get; set; }

		public bool LossChargeDeductFromTotal { get; set; }

		public bool MaintenanceRateEnabledAtJob { get; set; }

		public bool MaxChargeEnabledAtJob { get; set; }

		public bool MaxPeriodEnabled { get; set; }

		public bool Deleted { get; set; }
	}
}
