/*
 * Plain data holder for one quantity adjustment; DeltaQuantity is stored apart from
 * CurrentQuantity and NewQuantity, and nothing here keeps the three consistent.
 */
using System;

namespace GARMEVIO.Stock.Contracts
{
	public class AdjustmentView
	{
		public DateTime AdjustmentDate { get; set; }
		public int CurrentQuantity { get; set; }
		public int NewQuantity { get; set; }
		public int DeltaQuantity { get; set; }
		public string Reason { get; set; }
		public string DocumentNumber { get; set; }
        public bool FullCount { get; set; }
		public string AdjustedBy { get; set; }
		public string StockLocation { get; set; }
	}
}
