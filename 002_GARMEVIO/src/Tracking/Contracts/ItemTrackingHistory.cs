/*
 * Holds one tracking history record for an item: its source type, creation and scan times,
 * nullable ids for who scanned and where, a description of the place, nullable coordinates, and
 * FirstScannedOn and ScanCount beside ScannedOn.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class ItemTrackingHistory
	{
		public Guid ItemTrackingHistoryId { get; set; }
		public string OrgId { get; set; }
		public Guid ItemId { get; set; }
		public TrackingSourceType SourceType { get; set; }
		public DateTimeOffset CreatedOn { get; set; }
		public DateTimeOffset ScannedOn { get; set; }
		public Guid? ScannedBy { get; set; }
		public Guid? ScannedAt { get; set; }
		public string ScannedAtDescription { get; set; }
		public Guid? TransactionReference { get; set; }
		public double? ScannedAtLatitude { get; set; }
		public double? ScannedAtLongitude { get; set; }
		public DateTimeOffset FirstScannedOn { get; set; }
		public int ScanCount { get; set; }
	}
}
