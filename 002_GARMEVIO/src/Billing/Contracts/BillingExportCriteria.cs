/*
 * Groups the filter options for a billing export in a struct, so assigning it copies the scalar
 * fields while the CostCenters list stays shared by reference.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Billing.Contracts
{
	public struct BillingExportCriteria
	{
		public string OrgId { get; set; }
		public Guid RequestedById { get; set; }
		public string Layout { get; set; }
		public int BillingExportTypeId { get; set; }
		public bool IncludeHeaders { get; set; }
		public DateTime? FromDate { get; set; }
		public DateTime? ToDate { get; set; }
		public List<Guid> CostCenters { get; set; }
		public int? RateSheetEntryTypeId { get; set; }
		public bool Posted { get; set; }
		public Guid? BillingExportLayoutId { get; set; }
	}
}
