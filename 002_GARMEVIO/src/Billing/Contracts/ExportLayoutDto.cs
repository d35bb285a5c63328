using System;

namespace GARMEVIO.Billing.Contracts
{
	/// <summary>
	/// Data holds the layout body as a single string.
	/// </summary>
	public class ExportLayoutDto
	{
		public Guid Id { get; set; }
		public string OrgId { get; set; }
		/// <summary>
		/// ExportTypeId is a byte here but an int in BillingExportCriteria, so values must stay
		/// within 0 to 255.
		/// </summary>
		public byte ExportTypeId { get; set; }
		public string Description { get; set; }
		public string Data { get; set; }
	}
}
