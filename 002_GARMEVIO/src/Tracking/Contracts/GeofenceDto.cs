/*
 * Holds a geofence keyed by LocationId, with an enabled flag, a decimal radius in meters, and
 * created and modified audit stamps.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class GeofenceDto
	{
		public Guid LocationId { get; set; }
		public bool Enabled { get; set; }
		public decimal RadiusInMeters { get; set; }
		public string UnitOfMeasure { get; set; }       //	Not persisted
		public Guid CreatedById { get; set; }
		public DateTimeOffset CreatedOn { get; set; }
		public Guid ModifiedById { get; set; }
		public DateTimeOffset ModifiedOn { get; set; }
	}
}
