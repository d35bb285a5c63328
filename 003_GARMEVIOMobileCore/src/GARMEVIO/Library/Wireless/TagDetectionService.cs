using System;
using System.Collections.Generic;
using System.Linq;

namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Identifies a wireless tag from its advertisements by the company identifier in its
    /// manufacturer data.
    /// </summary>
    public class TagDetectionService
    {
        /// <summary>
        /// The tag models a scan can recognise, one per maker whose Bluetooth SIG company identifier
        /// is public: Milwaukee Tool (357, 0x0165). Align and Dewalt are not listed, as no public
        /// company identifier of theirs is known here.
        /// </summary>
        public static List<TagModel> AllScannableTags { get; } = new List<TagModel>
        {
            new TagModel
            {
                TagModelId = new Guid("00000020-0000-0000-0000-000000000001"), Manufacturer = TagManufacturer.Milwaukee,
                Model = "Tick", CompanyId = 0x0165
            }
        };

        /// <summary>
        /// The first manufacturer data record, or null when there is none or it is too short to
        /// hold a company identifier.
        /// </summary>
        private static byte[] ManufacturerData(List<TagAdvertisementRecord> advertisements)
        {
            return advertisements?.FirstOrDefault(a => a.Type == TagAdvertisementType.ManufacturerData && a.Data?.Length >= 2)?.Data;
        }

        private static ushort? CompanyId(List<TagAdvertisementRecord> advertisements)
        {
            var data = ManufacturerData(advertisements);
            return data == null ? (ushort?)null : (ushort)(data[0] | (data[1] << 8));
        }

        /// <summary>
        /// The company identifier as four hex digits (e.g. "004C"), or null when there is none.
        /// </summary>
        public string GetMfgCode(List<TagAdvertisementRecord> advertisements)
        {
            return CompanyId(advertisements)?.ToString("X4");
        }

        public TagModel DetectTagModel(List<TagAdvertisementRecord> advertisements)
        {
            var companyId = CompanyId(advertisements);
            return companyId == null ? null : AllScannableTags.FirstOrDefault(t => t.CompanyId == companyId);
        }

        public TagManufacturer DetectManufacturer(List<TagAdvertisementRecord> advertisements)
        {
            return DetectTagModel(advertisements)?.Manufacturer ?? TagManufacturer.Unknown;
        }

        /// <summary>
        /// The tag's id: its manufacturer data payload (after the company identifier) in hex;
        /// empty when there is none.
        /// </summary>
        public string GetTagId(List<TagAdvertisementRecord> advertisements, TagModel tagModel)
        {
            var data = ManufacturerData(advertisements);
            return data == null ? string.Empty : BitConverter.ToString(data, 2).Replace("-", string.Empty);
        }
    }
}
