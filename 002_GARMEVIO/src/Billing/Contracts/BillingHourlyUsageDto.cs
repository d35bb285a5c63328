/*
 * Holds one hourly usage record as plain properties with no logic; identifiers are Guids, several
 * nullable, and the timestamps mix required DateTime values with nullable ones.
 */
using System;

namespace GARMEVIO.Billing.Contracts
{
	public class BillingHourlyUsageDto
	{
		public string OrgId { get; set; }

		public Guid RecordId { get; set; }

		public string Number { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		/// <summary>
		/// Operator, Project and CostCode can be null when absent, whereas CostCenter and ItemId
		/// are plain Guids that default to Guid.Empty.
		/// </summary>
		public Guid? Operator { get; set; }

		public Guid? Project { get; set; }

		public Guid CostCenter { get; set; }

		public Guid? CostCode { get; set; }

		public Guid ItemId { get; set; }

		public decimal HoursUsed { get; set; }

		public bool Temp { get; set; }

		public string Model { get; set; }

		public string ItemType { get; set; }

		public Guid? MasterId { get; set; }

		public string Description { get; set; }

		public string Manufacturer { get; set; }

		public string ItemNumber { get; set; }

		public string CreatedBy { get; set; }

		public Guid? CreatedById { get; set; }

		public DateTime? CreatedOn { get; set; }

		public string ModifiedBy { get; set; }

		public Guid? ModifiedById { get; set; }

		public DateTime? ModifiedON { get; set; }

		/// <summary>
		/// Latitude and Longitude are separate nullable doubles, so either can be missing without
		/// the other.
		/// </summary>
		public double? Latitude { get; set; }

		public double? Longitude { get; set; }
		public string CostCentersDescription { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
	}
}
