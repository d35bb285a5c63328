/*
 * Adds the linked item's number, manufacturer, model and description, and its assignment, to the
 * full BleTagDto field set. It does this by repeating every property rather than inheriting from
 * BleTagDto, so a field added there must be added here by hand to keep the two in step.
 */
using System;
using GARMEVIO.Library.Wireless;

namespace GARMEVIO.Tracking.Contracts
{
	public class BleTagView
	{
		public string ItemNumber { get; set; }
		public string ItemManufacturer { get; set; }
		public string ItemModel { get; set; }
		public string ItemDescription { get; set; }
		/// <summary>
		/// AssignedToId is a plain Guid, so it cannot be null even when ItemId below is.
		/// </summary>
		public Guid AssignedToId { get; set; }
		public string AssignedTo { get; set; }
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
