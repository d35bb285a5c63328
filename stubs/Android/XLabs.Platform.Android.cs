// Stand-in for XLabs.Platform's Android part (not served here): the device the app runs on, with the
// maker named by the stand-in device's Android.OS.Build.Manufacturer (which picks the app's scanner).
using Android.OS;
using XLabs.Platform.Services;

namespace XLabs.Platform.Device
{
	public class AndroidDevice : IDevice
	{
		static AndroidDevice _current;

		public static IDevice CurrentDevice => _current ?? (_current = new AndroidDevice());

		public IDisplay Display { get; } = new AndroidDisplay();

		public INetwork Network { get; } = new AndroidNetwork();

		public string Manufacturer => Build.Manufacturer;

		sealed class AndroidDisplay : IDisplay
		{
		}

		sealed class AndroidNetwork : INetwork
		{
		}
	}
}
