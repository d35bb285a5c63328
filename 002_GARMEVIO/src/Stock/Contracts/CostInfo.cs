/*
 * Holds cost values for one master and stockpoint pair; each nullable amount has its own nullable
 * last-modified timestamp, so a missing amount and a missing change date are tracked separately.
 */
using System;

namespace GARMEVIO.Stock.Contracts
{
	public class CostInfo
	{
		public Guid MasterId { get; set; }
		public Guid StockpointId { get; set; }
		public decimal? Msrp { get; set; }
		public decimal? ReplacementCost { get; set; }
		public Guid? UnitOfMeasureId { get; set; }
		public bool IsDoNotBill { get; set; }
		public decimal? ItemBaseValue { get; set; }
		public Guid? PreferredVendorId { get; set; }
		public DateTime? MsrpLastModified { get; set; }
		public DateTime? ReplacementCostLastModified { get; set; }
		public DateTime? ItemBaseValueLastModified { get; set; }
	}
}
