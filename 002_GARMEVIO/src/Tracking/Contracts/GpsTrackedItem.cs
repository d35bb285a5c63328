/*
 * Holds one item's scan time, nullable coordinates, source type and assignment; it is the
 * innermost level of the category and model grouping.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class GpsTrackedItem
	{
		public Guid ItemId { get; set; }
		public string ItemNumber { get; set; }
		public string AssignedTo { get; set; }
		public Guid AssignedToId { get; set; }
		public DateTimeOffset ScannedOn { get; set; }
		public double? ScannedAtLatitude { get; set; }
		public double? ScannedAtLongitude { get; set; }
		public TrackingSourceType SourceType { get; set; }
	}
}
