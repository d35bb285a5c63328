// Stand-in for XLabs (XLabs.Ioc, XLabs.Ioc.TinyIOC, XLabs.Platform, XLabs.Forms; not served here):
// the resolver the app reads its services from, the device MainActivity registers, and the Forms ImageButton.
using System;
using TinyIoC;
using XLabs.Platform.Services;

namespace XLabs
{
    // Only the namespace is named by callers (a using with nothing used from it).
    internal static class NamespaceMarker { }
}

namespace XLabs.Ioc
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }

    /// <summary>The app-wide resolver, set once MainActivity has filled its container.</summary>
    public static class Resolver
    {
        private static IResolver _resolver;

        public static void SetResolver(IResolver resolver)
        {
            _resolver = resolver;
        }

        public static T Resolve<T>() where T : class
        {
            if (_resolver == null)
                throw new InvalidOperationException("Resolver.SetResolver has not been called.");
            return _resolver.Resolve<T>();
        }
    }
}

namespace XLabs.Ioc.TinyIOC
{
    public class TinyResolver : IResolver
    {
        private readonly TinyIoCContainer _container;

        public TinyResolver(TinyIoCContainer container)
        {
            _container = container;
        }

        public T Resolve<T>() where T : class => _container.Resolve<T>();
    }
}

namespace XLabs.Platform.Device
{
    public interface IDisplay { }

    public interface IDevice
    {
        IDisplay Display { get; }
        INetwork Network { get; }
        string Manufacturer { get; }
    }

    // AndroidDevice (the device, with its maker from Android.OS.Build) is in the Android stand-in, stubs/Android.
}

namespace XLabs.Platform.Services
{
    public interface INetwork { }
}

namespace XLabs.Platform.Services.Geolocation
{
    // Only the namespace is named by callers (a using with nothing used from it).
    internal static class NamespaceMarker { }
}

namespace XLabs.Forms.Controls
{
    /// <summary>XLabs' image button, as a Forms ImageButton (Source, Clicked).</summary>
    public class ImageButton : Xamarin.Forms.ImageButton { }
}
