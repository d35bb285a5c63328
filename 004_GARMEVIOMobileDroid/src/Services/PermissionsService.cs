using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Interfaces;
using Xamarin.Essentials;

namespace GARMEVIO.Mobile.Droid.Services
{
    /// <summary>
    /// Bluetooth permission for connecting RFID readers: from Android 12 the scan and connect
    /// permissions, before it the location permission that Bluetooth scanning needs.
    /// </summary>
    public class PermissionsService : IPermissionsService
    {
        public Task<PermissionStatus> CheckBluetoothStatusAsync()
        {
            return Permissions.CheckStatusAsync<BluetoothPermission>();
        }

        public Task<PermissionStatus> RequestBluetoothAccessAsync()
        {
            return Permissions.RequestAsync<BluetoothPermission>();
        }

        private class BluetoothPermission : Permissions.BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                (int)Android.OS.Build.VERSION.SdkInt >= 31
                    ? new[] { (Android.Manifest.Permission.BluetoothScan, true), (Android.Manifest.Permission.BluetoothConnect, true) }
                    : new[] { (Android.Manifest.Permission.AccessFineLocation, true) };
        }
    }
}
