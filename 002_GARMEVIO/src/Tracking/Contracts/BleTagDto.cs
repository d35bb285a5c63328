/*
 * Holds one BLE tag: its identity, model and item links, sensor readings such as temperature and
 * voltage, and audit stamps, followed by battery, signal and position values. ItemId and
 * TagModelId are nullable, so a tag record can exist without an item or model link. CreatedOn and
 * ModifiedOn are DateTime values while LastScan is a nullable DateTimeOffset, so LastScan keeps an
 * offset and the audit stamps do not.
 */
using System;
using GARMEVIO.Library.Wireless;

namespace GARMEVIO.Tracking.Contracts
{
	public class BleTagDto
	{
		//	Database fields

		public Guid BleTagId { get; set; }
		public string OrgId { get; set; }
		public string UniqueId { get; set; }
		public string MacAddress { get; set; }
		public Guid? TagModelId { get; set; }
		public Guid? ItemId { get; set; }
		public BleTagType TagType { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public DateTime CreatedOn { get; set; }
		public Guid CreatedById { get; set; }
		public DateTime ModifiedOn { get; set; }
		public Guid ModifiedById { get; set; }
		public bool Deleted { get; set; }
		public DateTimeOffset? LastScan { get; set; }
		public string SerialNumber { get; set; }
		public double? Temperature { get; set; }
		public double? Voltage { get; set; }
		public string CoinCellHealth { get; set; }
		public string FirmwareVersion { get; set; }
		public string HardwareVersion { get; set; }
		public string Image { get; set; }
		public bool IsGPS { get; set; }


		//	Entity properties

		public BleBatteryLevel BatteryLevel { get; set; }
		public string MakeModel { get; set; }
		public string RawData { get; set; }
		public int SignalStrength { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }


	}
}
