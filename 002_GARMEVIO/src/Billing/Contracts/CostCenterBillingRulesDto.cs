/*
 * Stores per-cost-center billing settings: one flag, two optional dates and three optional rate
 * sheet references, each nullable field being null when unset.
 */
using System;

namespace GARMEVIO.Billing.Contracts
{
	public class CostCenterBillingRulesDto
	{
		public Guid Id { get; set; }
		public string OrgId { get; set; }
		public Guid CostCenterId { get; set; }
		public bool LofiFofi { get; set; }
		public DateTime? AssignedAfterNoBill { get; set; }
		public DateTime? ReturnedBeforeNoBill { get; set; }
		public Guid? RateSheetTools { get; set; }
		public Guid? RateSheetMaterials { get; set; }
		public Guid? RateSheetLabor { get; set; }
	}
}
