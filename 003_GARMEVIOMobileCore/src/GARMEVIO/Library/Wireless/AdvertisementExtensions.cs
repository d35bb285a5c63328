/*
 * Converts a scan event into the record list that tag detection reads, with manufacturer data
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using InTheHand.Bluetooth;

namespace GARMEVIO.Library.Wireless
{
    public static class AdvertisementExtensions
    {
        /// <summary>
        /// The advertisement's manufacturer data (company identifier, little-endian, then payload)
        /// and service data as records.
        /// </summary>
        public static List<TagAdvertisementRecord> ToAdvertisements(this BluetoothAdvertisingEvent e)
        {
            // The 16-bit company key is split low byte first: key 0x1234 gives 0x34, 0x12, then
            // the payload. A null payload leaves just those two bytes.
            var records = e.ManufacturerData
                .Select(kv => new TagAdvertisementRecord(TagAdvertisementType.ManufacturerData,
                    new[] { (byte)(kv.Key & 0xFF), (byte)(kv.Key >> 8) }.Concat(kv.Value ?? new byte[0]).ToArray()))
                .ToList();
            // Service data is added as it arrives, without its key.
            records.AddRange(e.ServiceData.Select(kv => new TagAdvertisementRecord(TagAdvertisementType.ServiceData, kv.Value)));
            return records;
        }
    }
}
