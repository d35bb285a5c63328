// Stand-in for InTheHand.Bluetooth (not served here): Bluetooth LE scanning, as the wireless tag scan calls it.
// A plain stand-in: the radio is on, and an advertisement is raised only when fed (Bluetooth.Feed, by a test or the host)
// while a scan runs. A tag fed advertises as a real one does: its manufacturer data keyed by its maker's Bluetooth SIG
// company identifier (a Milwaukee Tool tag: 0x0165, 357), then the tag's id.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace InTheHand.Bluetooth
{
    public static class Bluetooth
    {
        private static readonly List<BluetoothLEScan> _scans = new List<BluetoothLEScan>();

        public static event EventHandler AvailabilityChanged;
        public static event EventHandler<BluetoothAdvertisingEvent> AdvertisementReceived;

        public static Task<bool> GetAvailabilityAsync() => Task.FromResult(true);

        public static Task<BluetoothLEScan> RequestLEScanAsync(BluetoothLEScanOptions options = null)
        {
            var scan = new BluetoothLEScan();
            lock (_scans) _scans.Add(scan);
            return Task.FromResult(scan);
        }

        /// <summary>An advertisement heard by the radio: raised when a scan is running.</summary>
        public static void Feed(BluetoothAdvertisingEvent advertisement)
        {
            bool scanning;
            lock (_scans) scanning = _scans.Count > 0;
            if (scanning)
                AdvertisementReceived?.Invoke(null, advertisement);
        }

        internal static void Stopped(BluetoothLEScan scan)
        {
            lock (_scans) _scans.Remove(scan);
        }
    }

    public class BluetoothLEScanOptions
    {
        public bool AcceptAllAdvertisements { get; set; }
        public bool KeepRepeatedDevices { get; set; }
    }

    public class BluetoothLEScan
    {
        internal BluetoothLEScan() { }

        public bool Active { get; private set; } = true;

        public void Stop()
        {
            Active = false;
            Bluetooth.Stopped(this);
        }
    }

    public struct BluetoothUuid
    {
        private readonly Guid _value;

        public BluetoothUuid(Guid value)
        {
            _value = value;
        }

        public override string ToString() => _value.ToString();
    }

    public class RemoteGattServer
    {
    }

    public class BluetoothDevice
    {
        public BluetoothDevice(string id, string name, bool connectable)
        {
            Id = id;
            Name = name;
            Gatt = connectable ? new RemoteGattServer() : null;
        }

        public string Id { get; }
        public string Name { get; }
        public RemoteGattServer Gatt { get; }
    }

    public class BluetoothAdvertisingEvent : EventArgs
    {
        public BluetoothAdvertisingEvent(BluetoothDevice device, short rssi,
            IReadOnlyDictionary<ushort, byte[]> manufacturerData = null,
            IReadOnlyDictionary<BluetoothUuid, byte[]> serviceData = null,
            BluetoothUuid[] uuids = null)
        {
            Device = device;
            Rssi = rssi;
            ManufacturerData = manufacturerData ?? new Dictionary<ushort, byte[]>();
            ServiceData = serviceData ?? new Dictionary<BluetoothUuid, byte[]>();
            Uuids = uuids ?? new BluetoothUuid[0];
        }

        public BluetoothDevice Device { get; }
        public string Name => Device.Name;
        public short Rssi { get; }
        public IReadOnlyDictionary<ushort, byte[]> ManufacturerData { get; }
        public IReadOnlyDictionary<BluetoothUuid, byte[]> ServiceData { get; }
        public BluetoothUuid[] Uuids { get; }
    }
}
