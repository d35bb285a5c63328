/*
 * Represents one Bluetooth LE advertiser seen during a scan. The constructor seeds the state from
 * the first advertising event, and Update refreshes the signal and advertisement data on later
 * events. Display properties such as Name, ModelOrName, Manufacturer, DeviceDescription and the
 * button flags are computed from a few stored values. Each setter therefore raises change
 * notifications for the properties that depend on it. ToDto copies the current readings, plus
 * coordinates supplied by the caller, into the attached TagDto and returns it.
 */
using InTheHand.Bluetooth;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XLabs.Ioc;
using ExtensionMethods = GARMEVIO.Mobile.Helpers.ExtensionMethods;
using Resolver = XLabs.Ioc.Resolver;
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class WirelessTagViewModel : BaseViewModel
    {
        private string _name;
        private TagModel tagModel;
        private BleTagDto tagDto;
        private BatteryInfo batteryInfo;
        private DateTimeOffset lastUpdated;
        private string deviceId;
        private string macAddress;
        private string unknownTagModelMfg;
        private List<TagAdvertisementRecord> advertisements;
        private bool _isAdvDataVisible;
        private int _timesScanned;
        private string _uniqueId;
        private bool? isConnectable;
        private short _rssi;
        private bool? _isLinked;
        private BrowserView _linkedItemInfo;
        private Guid? _linkedItemId;
        /// <summary>
        /// Backs ManufacturerColor.
        /// </summary>
        private Color _color;
        
        public WirelessTagViewModel(BluetoothAdvertisingEvent scan)
        {
            // Defaults are assigned to the fields directly, before the setters run below. This way
            // the equality checks in those setters compare against known starting values.
            _name = string.Empty;
            _timesScanned = 1;
            advertisements = new List<TagAdvertisementRecord>();
            _uniqueId = string.Empty;
            _color = Color.Black;
            LastUpdated = DateTimeOffset.Now;
            Name = scan.Name;
            Rssi = scan.Rssi;
            // The device counts as connectable when it exposes a GATT object.
            IsConnectable = scan.Device.Gatt != null;
            DeviceId = scan.Device.Id;
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the device id is used as the MAC address with colons removed, for
                // example "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF". On other platforms
                // MacAddress stays null.
                MacAddress = DeviceId.Replace(":", "");
            }
            // Update sets Rssi again and loads the first advertisement records from the same
            // event.
            Update(scan);
            InitBase();
        }

        internal override void Init()
        {
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
        }


        public TagModel TagModel
        {
            get => tagModel;
            set
            {
                if (Equals(tagModel, value)) return;
                tagModel = value;
                OnPropertyChanged(nameof(Manufacturer));
                OnPropertyChanged(nameof(ModelOrName));
                OnPropertyChanged(nameof(TagModel));
            }
        }
        public BleTagDto TagDto
        {
            get => tagDto;
            set
            {
                if (Equals(tagDto, value)) return;
                tagDto = value;
                OnPropertyChanged(nameof(TagDto));
            }
        }
        public BatteryInfo BatteryInfo
        {
            get => batteryInfo;
            set
            {
                if (Equals(batteryInfo, value)) return;
                batteryInfo = value;
                OnPropertyChanged(nameof(BatteryLevelIcon));
                OnPropertyChanged(nameof(BatteryInfo));
            }
        }
        public DateTimeOffset LastUpdated
        {
            get => lastUpdated;
            set
            {
                if (lastUpdated.Equals(value)) return;
                lastUpdated = value;
                OnPropertyChanged(nameof(LastUpdated));
            }
        }
        public string DeviceId
        {
            get => deviceId;
            private set
            {
                if (string.Equals(deviceId, value, StringComparison.Ordinal)) return;
                deviceId = value;
                OnPropertyChanged(nameof(DeviceId));
            }
        }

        public string MacAddress
        {
            get => macAddress;
            private set
            {
                if (string.Equals(macAddress, value, StringComparison.Ordinal)) return;
                macAddress = value;
                OnPropertyChanged(nameof(MacAddress));
            }
        }

        public string UnknownTagModelMfg
        {
            get => unknownTagModelMfg;
            set
            {
                if (string.Equals(unknownTagModelMfg, value, StringComparison.Ordinal)) return;
                unknownTagModelMfg = value;
                // Name, ModelOrName, DeviceDescription and Manufacturer all read this value as a
                // fallback, so each is notified.
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(ModelOrName));
                OnPropertyChanged(nameof(DeviceDescription));
                OnPropertyChanged(nameof(Manufacturer));
                OnPropertyChanged(nameof(UnknownTagModelMfg));
            }
        }

        public List<TagAdvertisementRecord> Advertisements
        {
            get => advertisements;
            private set
            {
                if (Equals(advertisements, value)) return;
                advertisements = value;
                OnPropertyChanged(nameof(RawData));
                OnPropertyChanged(nameof(Advertisements));
            }
        }
        public bool IsAdvDataVisible
        {
            get => _isAdvDataVisible;
            set
            {
                if (_isAdvDataVisible == value) return;
                _isAdvDataVisible = value;
                OnPropertyChanged(nameof(IsAdvDataVisible));
            }
        }
        public int TimesScanned
        {
            get => _timesScanned;
            set
            {
                if (_timesScanned == value) return;
                _timesScanned = value;
                OnPropertyChanged(nameof(TimesScanned));
            }
        }
        public string UniqueId
        {
            get => _uniqueId;
            set
            {
                if (_uniqueId == value) return;
                _uniqueId = value;
                // IsIdentified is derived from this value, and Name, ShowAddButton and the
                // description depend on it in turn.
                OnPropertyChanged(nameof(IsIdentified));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(ModelOrName));
                OnPropertyChanged(nameof(DeviceDescription));
                OnPropertyChanged(nameof(ShowAddButton));
                OnPropertyChanged(nameof(UniqueId));
            }
        }
        public bool IsIdentified => ExtensionMethods.HasValue(UniqueId);
        public string Name
        {
            get
            {
                // The fallback order is: a non-blank scanned name, then "Tag Model - Unknown" for
                // an unidentified tag with a known manufacturer string, and otherwise "N/A". As a
                // result the getter never returns null or blank.
                if (!string.IsNullOrWhiteSpace(_name)) return _name;
                if (!IsIdentified && ExtensionMethods.HasValue(UnknownTagModelMfg))
                    return "Tag Model - Unknown";
                return "N/A";
            }
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged(nameof(DeviceDescription));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(ModelOrName));
            }
        }
        /// <summary>
        /// When TagModel is null, the whole left side is null and the unknown-model manufacturer
        /// string is used.
        /// </summary>
        public string Manufacturer => TagModel?.Manufacturer.ToString() ?? UnknownTagModelMfg;

        public string ModelOrName
        {
            get
            {
                // A non-blank model from TagModel wins, and otherwise Name's fallback chain
                // applies.
                if (!string.IsNullOrWhiteSpace(TagModel?.Model))
                    return TagModel.Model;
                return Name;
            }
        }

        /// <summary>
        /// For example, Name "N/A" with UniqueId "123" gives "N/A:123".
        /// </summary>
        public string DeviceDescription => !string.IsNullOrWhiteSpace(Name) ? Name + ":" + UniqueId : UniqueId ?? "";
        /// <summary>
        /// The raw value is (125 + Rssi) / 100, passed through Clamp(0, 1). For example, Rssi -75
        /// gives 0.5 and Rssi -25 gives 1.0.
        /// </summary>
        public double SignalStrength => ((125d + Rssi) / 100d).Clamp(0d, 1d);

        public short Rssi
        {
            get => _rssi;
            set
            {
                if (_rssi == value) return;
                _rssi = value;
                OnPropertyChanged(nameof(Rssi));
                OnPropertyChanged(nameof(SignalStrength));
            }
        }

        /// <summary>
        /// The Add button shows only for an identified tag whose IsLinked is false or still unknown
        /// (null).
        /// </summary>
        public bool ShowAddButton => (IsLinked != true && IsIdentified);
        public bool ShowLinkedButton => (IsLinked == true);

        public bool? IsConnectable
        {
            get => isConnectable;
            set
            {
                if (isConnectable == value) return;
                isConnectable = value;
                OnPropertyChanged(nameof(IsConnectable));
            }
        }

        /// <summary>
        /// Recomputed on every read, as a JSON array of objects with the record type name and the
        /// data as a hex string.
        /// </summary>
        public string RawData => JsonConvert.SerializeObject(Advertisements.Select(a => new { Type = a.Type.ToString(), Data = a.Data.ToHexString() }));

        /// <summary>
        /// Only Rssi and Advertisements change here, and LastUpdated and TimesScanned are not
        /// touched.
        /// </summary>
        public void Update(BluetoothAdvertisingEvent scan)
        {
            Rssi = scan.Rssi;
            var scannedAdvertisements = scan.ToAdvertisements();
            // An event with no records keeps the previous advertisements instead of wiping them.
            if (scannedAdvertisements?.Any() == true)
            {
                Advertisements = scan.ToAdvertisements();
                OnPropertyChanged(nameof(RawData));
            }
        }

        public BleTagDto ToDto(double? gpsLat, double? gpsLong)
        {
            // Nothing is created when TagDto is null, so the caller gets null back.
            if (TagDto != null)
            {
                TagDto.LastScan = LastUpdated;
                TagDto.RawData = RawData;
                // When no battery reading exists, the level becomes NotSpecified and the voltage
                // becomes 0.
                TagDto.BatteryLevel = BatteryInfo?.Level ?? BleBatteryLevel.NotSpecified;
                TagDto.Voltage = BatteryInfo?.Voltage ?? 0;
                TagDto.SignalStrength = Rssi;
                TagDto.ModifiedOn = DateTime.Now;
                TagDto.ModifiedById = _appSettings.UserId;
                // A MAC address already on the DTO is never overwritten, and one is filled only on
                // Android.
                if (Device.RuntimePlatform == Device.Android && !ExtensionMethods.HasValue(TagDto.MacAddress))
                {
                    TagDto.MacAddress = MacAddress;
                }
                if (TagDto.TagModelId != null)
                {
                    // Model and Manufacturer are replaced from the known scannable tag with the
                    // same TagModelId. If there is no match, they keep their previous values.
                    var knownModel = TagDetectionService.AllScannableTags.FirstOrDefault(a => a.TagModelId == TagDto.TagModelId);
                    if (knownModel != null)
                    {
                        TagDto.Model = knownModel.Model;
                        TagDto.Manufacturer = knownModel.Manufacturer.ToString();
                    }
                }
                // The coordinates are always written, so passing null clears any previous
                // location.
                TagDto.Latitude = gpsLat;
                TagDto.Longitude = gpsLong;
            }
            return TagDto;
        }
        /// <summary>
        /// Each record produces a "(Type) [byte count] -" line, a tab-indented hex line and a blank
        /// separator line.
        /// </summary>
        public string AdvString()
        {
            var sb = new StringBuilder();
            foreach (var advertisement in Advertisements)
            {
                sb.AppendLine($"({advertisement.Type}) [{advertisement.Data.Length}] -");
                sb.AppendLine("\t" + advertisement.Data.ToHexString());
                sb.AppendLine();
            }
            return sb.ToString();
        }
        public bool? IsLinked
        {
            get => _isLinked;
            set
            {
                // ShowAddButton and ShowLinkedButton both read IsLinked, so they are notified
                // along with it.
                if (_isLinked == value) return;
                _isLinked = value;
                OnPropertyChanged(nameof(IsLinked));
                OnPropertyChanged(nameof(ShowAddButton));
                OnPropertyChanged(nameof(ShowLinkedButton));
            }
        }
        public BrowserView LinkedItemInfo
        {
            get => _linkedItemInfo;
            set
            {
                if (_linkedItemInfo == value) return;
                _linkedItemInfo = value;
                OnPropertyChanged(nameof(LinkedItemInfo));
            }
        }

        public Guid? LinkedItemId
        {
            get => _linkedItemId;
            set
            {
                if (_linkedItemId == value) return;
                _linkedItemId = value;
                OnPropertyChanged(nameof(LinkedItemId));
            }
        }

        public Color ManufacturerColor
        {
            get => _color;
            set
            {
                if (_color == value) return;
                _color = value;
                OnPropertyChanged(nameof(ManufacturerColor));
            }
        }

        /// <summary>
        /// A new icon instance is built on every read.
        /// </summary>
        public FontImageSource LinkedTagIcon => new FontImageSource
        {
            FontFamily = "Align",
            Glyph = AlignIcon.link,
            Color = AppInfo.Material.Colour.DefaultTextDark
        };
        public FontImageSource BatteryLevelIcon
        {
            get
            {
                // A null BatteryInfo, or any level other than High, Medium or Low, falls through
                // to the question-mark glyph.
                switch (BatteryInfo?.Level)
                {
                    case BleBatteryLevel.High:
                        return new FontImageSource
                        {
                            FontFamily = "Align",
                            Glyph = AlignIcon.battery_operational,
                            Color = Color.FromHex("#238636")
                            
                        };
                    case BleBatteryLevel.Medium:
                        return new FontImageSource
                        {
                            FontFamily = "Align",
                            Glyph = AlignIcon.battery_replace,
                            Color = Color.DarkOrange
                        };
                    case BleBatteryLevel.Low:
                        return new FontImageSource
                        {
                            FontFamily = "Align",
                            Glyph = AlignIcon.battery_critical,
                            Color = Color.FromHex("#da3633")
                        };
                    default:
                        return new FontImageSource
                        {
                            FontFamily = "Align",
                            Glyph = AlignIcon.question,
                            Color = AppInfo.Material.Colour.DefaultTextDark
                        };
                }
            }
        }
    }

}
