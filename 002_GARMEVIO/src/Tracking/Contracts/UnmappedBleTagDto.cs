/*
 * Holds a BLE tag entry with no item or tag model id, identified by gateway MAC, tag MAC and
 * unique id, plus device details, an optional last scan and a creation time.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
	public class UnmappedBleTagDto
	{
		public Guid UnmappedBleTagId { get; set; }
		public string OrgId { get; set; }
		public string BleGatewayMacAddress { get; set; }
		public string BleTagMacAddress { get; set; }
		public string BleTagUniqueId { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public string SerialNumber { get; set; }
		public DateTimeOffset? LastScan { get; set; }
		public DateTime CreatedOn { get; set; }
	}
}
