/*
 * Pairs a BLE tag id with a BatteryInfo value.
 */
using System;
using GARMEVIO.Library.Wireless;

namespace GARMEVIO.Tracking.Contracts
{
	public class TagBatteryUpdate
	{
		public Guid BleTagId { get; set; }
		public BatteryInfo Battery { get; set; }
	}
}
