using System;
using System.Collections.Generic;

namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// A known wireless tag model, recognised by the company identifier in its manufacturer data.
    /// </summary>
    public class TagModel
    {
        public Guid TagModelId { get; set; }
        public TagManufacturer Manufacturer { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// Bluetooth company identifier that the model's manufacturer data starts with.
        /// </summary>
        public ushort CompanyId { get; set; }
        /// <summary>
        /// When true, a tag's UniqueId is its MAC address.
        /// </summary>
        public bool UniqueIdMatchesMacAddress { get; set; }
        /// <summary>
        /// Reads the battery from the advertisements; null for models that do not report it.
        /// </summary>
        public Func<List<TagAdvertisementRecord>, BatteryInfo> GetBatteryLevelFromAdverts { get; set; }
    }
}
