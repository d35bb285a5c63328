/*
 * Holds one position reading for an item, using decimal coordinates and a DateTime rather than
 * doubles and DateTimeOffset.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class GpsTrackingDto
	{
		public Guid ItemId { get; set; }
		public decimal Latitude { get; set; }
		public decimal Longitude { get; set; }
		public DateTime DataRetrievedOn { get; set; }
		public Guid? TransactionReference { get; set; }
	}
}
