/*
 * Carries a rate sheet's header: identity, text fields, hours per day, week and month, three
 * integer thresholds and audit stamps.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class RateSheetHeaderDto
	{
		public string OrgId { get; set; }

		public Guid RateSheetId { get; set; }

		public string RateSheetNumber { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// The hour counts and thresholds are ints, so fractional hours cannot be stored here.
		/// </summary>
		public int HoursInDay { get; set; }

		public int HoursInWeek { get; set; }

		public int HoursInMonth { get; set; }

		public int MigrateToDailyAt { get; set; }

		public int MigrateToWeeklyAt { get; set; }

		public int MigrateToMonthlyAt { get; set; }

		public int RateSheetTypeId { get; set; }

		public Guid CreatedById { get; set; }

		public DateTime CreatedOn { get; set; }

		public Guid ModifiedById { get; set; }

		public DateTime ModifiedOn { get; set; }

		public bool Deleted { get; set; }
	}
}
