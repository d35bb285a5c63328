/*
 * Holds one location with non-nullable coordinates and optional address, phone and supervisor
 * details; SearchGpsTrackedItemResult lists these as stockpoints and non-stockpoints.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class TrackedLocation
	{
		public Guid LocationId { get; set; }
		public string LocationDescription { get; set; }
		public string LocationNumber { get; set; }
		/// <summary>
		/// These doubles are not nullable, unlike the scan coordinates in GpsTrackedItem, so a
		/// location whose coordinates were never set reads as zero rather than null.
		/// </summary>
		public double LocationLatitude { get; set; }
		public double LocationLongitude { get; set; }

		//	Additional fields that are not strictly required, but nice to have.

		public string Address { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Country { get; set; }
		public string Phone { get; set; }
		public string Zip { get; set; }
		public Guid? SupervisorId { get; set; }
		public string SupervisorFirstName { get; set; }
		public string SupervisorLastName { get; set; }
	}
}
