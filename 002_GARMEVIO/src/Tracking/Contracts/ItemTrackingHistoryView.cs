/*
 * Repeats every ItemTrackingHistory property and adds display values: the scanner's description, a
 * consecutive scan count, an optional earliest scan and the area name. It copies the fields rather
 * than inheriting them, so a change to ItemTrackingHistory must be mirrored here by hand to keep
 * the two in step.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
    public class ItemTrackingHistoryView
    {
        public string ScannedByDescription { get; set; }

        public int ConsecutiveScans { get; set; }

        public DateTimeOffset? EarliestScan { get; set; }

        public string ScannedAtArea { get; set; }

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
