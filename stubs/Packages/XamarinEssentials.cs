// Stand-in for Xamarin.Essentials (served, but its netstandard build throws for the device members the app calls):
// the members 003 and 004 call, under the same names, for the stand-in Android host. Nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        /// <summary>The Android head's package (its AndroidManifest.xml).</summary>
        public static string PackageName => "com.garmevio.mobile";
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => _name == other._name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? "";

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        /// <summary>The Android version of the stand-in host.</summary>
        public static Version Version { get; } = new Version(13, 0);
    }

    public class ConnectivityChangedEventArgs : EventArgs { }

    public static class Connectivity
    {
        /// <summary>The stand-in host's network does not change, so this is never raised.</summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    /// <summary>Permissions: the stand-in host grants what the app asks for.</summary>
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            /// <summary>The Android permissions behind this one, and whether each is asked for at run time.</summary>
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];

            public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            public override Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class Camera : BasePlatformPermission { }

        public class Phone : BasePlatformPermission { }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    /// <summary>There is no browser here: an opened address is recorded.</summary>
    public static class Browser
    {
        private static readonly List<Uri> _opened = new List<Uri>();

        public static IReadOnlyList<Uri> Opened
        {
            get { lock (_opened) return _opened.ToArray(); }
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            lock (_opened) _opened.Add(uri);
            return Task.CompletedTask;
        }
    }

    public static class Platform
    {
        /// <summary>Takes the activity and its saved state; the stand-in keeps nothing from them.</summary>
        public static void Init(object activity, object bundle)
        {
        }

        /// <summary>Takes the answers to a permission request (grantResults is Android's Permission[]); the stand-in grants at once, so none is waited for.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }
}
