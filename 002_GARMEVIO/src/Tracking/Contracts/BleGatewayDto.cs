/*
 * Carries one BLE gateway's record: its identity and MAC address, the location and area it sits
 * in, vendor and model details, and audit stamps. It also holds active and deleted flags and
 * optional signal and battery readings.
 */
using System;
using GARMEVIO.Library.Wireless;

namespace GARMEVIO.Tracking.Contracts
{
    public class BleGatewayDto
    {
        public Guid BleGatewayId { get; set; }
        public string OrgId { get; set; }
        public string MacAddress { get; set; }
        public Guid LocationId { get; set; }
        public string LocationDescription { get; set; }
        public string Area { get; set; }
        public string GatewayType { get; set; }
        public string ApiKey { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public bool IsActive { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// Nullable, so a gateway with no RSSI threshold set reads as null rather than 0.
        /// </summary>
        public int? MinRssi { get; set; }
        public bool WriteBleTagLog { get; set; }
        /// <summary>
        /// BatteryVoltage stays null when no reading exists. BatteryLevel is a separate,
        /// non-nullable value.
        /// </summary>
        public decimal? BatteryVoltage { get; set; }
        public BleBatteryLevel BatteryLevel { get; set; }
        public string MakeModel { get; set; }
        public Guid? GatewayModelId { get; set; }
    }
}
