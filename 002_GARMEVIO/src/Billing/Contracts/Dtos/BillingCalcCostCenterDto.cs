/*
 * Describes a cost center's billing calculation state as a flat property bag in which most fields
 * are nullable, so readers must expect missing values.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class BillingCalcCostCenterDto
	{
		public string CreatedBy { get; set; }

		public string CostCenter { get; set; }

		public byte? ItemGroupId { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? CutOffDate { get; set; }

		public string Details { get; set; }

		public bool? Locked { get; set; }

		public Guid? StockpointId { get; set; }

		/// <summary>
		/// Status, StatusToolsCode and StatusMaterialsCode are nullable bytes limited to 0 to 255,
		/// each set apart from its text field; nothing here ties a code to its text.
		/// </summary>
		public byte? Status { get; set; }

		/// <summary>
		/// CostCenterId is the only non-nullable Guid, so an unset instance reads Guid.Empty here.
		/// </summary>
		public Guid CostCenterId { get; set; }

		public string CostCenterNumber { get; set; }

		public Guid? CreatedById { get; set; }

		public string OrgId { get; set; }

		public Guid? RecordId { get; set; }

		public string StatusDesc { get; set; }

		public Guid? BatchId { get; set; }

		public Guid? RatesheetTools { get; set; }

		public Guid? RatesheetMaterials { get; set; }

		public int? TransactionsOnHold { get; set; }

		public string StatusTools { get; set; }

		public byte? StatusToolsCode { get; set; }

		public string StatusMaterials { get; set; }

		public byte? StatusMaterialsCode { get; set; }
	}
}
