// Stand-in for Mono.Android's Android.Content (with .PM and .Res) members that 004 uses. Broadcasts
// really dispatch: SendBroadcast hands the intent, on the main thread, to every registered receiver
// whose IntentFilter names the intent's action, as Android does for a scanner that broadcasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Xamarin.Forms.Platform.Android;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";

		static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Registrations =
			new List<(BroadcastReceiver, IntentFilter, Context)>();

		public virtual Resources Resources => Resources.System;

		public virtual PackageManager PackageManager { get; } = new PackageManager();

		public virtual string PackageName => "garmevio.mobile.droid";

		public virtual Context ApplicationContext => Android.App.Application.Context;

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (Registrations)
				Registrations.Add((receiver, filter, this));
			// Always null, because this stub keeps no sticky broadcasts; Android returns the
			// current sticky broadcast that matches the filter.
			return null;
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, [Android.Runtime.GeneratedEnum] ActivityFlags flags)
		{
			return RegisterReceiver(receiver, filter);
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags)
		{
			return RegisterReceiver(receiver, filter);
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			lock (Registrations)
			{
				// Android throws for a receiver that is not registered.
				if (Registrations.RemoveAll(r => r.Receiver == receiver) == 0)
					throw new ArgumentException("Receiver not registered: " + receiver);
			}
		}

		public virtual void SendBroadcast(Intent intent)
		{
			List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> matching;
			lock (Registrations)
				matching = Registrations.Where(r => r.Filter.HasAction(intent.Action)).ToList();

			// Receivers run later on the main thread, not inside the sender's call.
			foreach (var registration in matching)
				HeadlessPlatform.BeginInvokeOnMainThread(() => registration.Receiver.OnReceive(registration.Context, intent));
		}

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			// Any name but input_method gives null here, while Android returns a service object
			// for each system service name it knows.
			return name == InputMethodService ? new Android.Views.InputMethods.InputMethodManager() : null;
		}

		public virtual Context CreateConfigurationContext(Configuration overrideConfiguration)
		{
			// Returns this context unchanged, so the override configuration has no effect; Android
			// returns a new context whose resources use it.
			return this;
		}
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper(Context context)
		{
			BaseContext = context ?? this;
		}

		public Context BaseContext { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class Intent : Java.Lang.Object
	{
		readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public string Action { get; set; }

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			_extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			_extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, byte[] value)
		{
			_extras[name] = value;
			return this;
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			return _extras.TryGetValue(name, out var value) && value is int i ? i : defaultValue;
		}

		public string GetStringExtra(string name)
		{
			return _extras.TryGetValue(name, out var value) ? value as string : null;
		}

		public byte[] GetByteArrayExtra(string name)
		{
			return _extras.TryGetValue(name, out var value) ? value as byte[] : null;
		}
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> _actions = new List<string>();

		public void AddAction(string action)
		{
			_actions.Add(action);
		}

		public bool HasAction(string action)
		{
			return _actions.Contains(action);
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		FromBackground = 4
	}

	[Flags]
	public enum ReceiverFlags
	{
		Exported = 2,
		NotExported = 4
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Keyboard = 16,
		KeyboardHidden = 32,
		Orientation = 128,
		ScreenSize = 1024
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		public const string FeatureCamera = "android.hardware.camera";

		// The stand-in device's features and the installed package's version.
		static readonly string[] Features = { FeatureCamera };

		public PackageInfo GetPackageInfo(string packageName, int flags)
		{
			// Ignores both arguments and gives version 1.0, code 1 for any name; Android throws
			// NameNotFoundException for a package that is not installed.
			return new PackageInfo { VersionName = "1.0", VersionCode = 1 };
		}

		public bool HasSystemFeature(string name)
		{
			return Features.Contains(name);
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
		public float FontScale { get; set; } = 1f;
		public int DensityDpi { get; set; } = Android.Util.DisplayMetrics.DensityDeviceStable;
	}

	public class Resources : Java.Lang.Object
	{
		// Framework dimens of the stand-in device, in pixels, by resource id.
		static readonly Dictionary<string, (int Id, int Pixels)> Dimens = new Dictionary<string, (int, int)>
		{
			{ "status_bar_height", (0x01050000, 48) },
			{ "navigation_bar_height", (0x01050001, 96) }
		};

		public static Resources System { get; } = new Resources();

		public Configuration Configuration { get; } = new Configuration();

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics
		{
			WidthPixels = 720,
			HeightPixels = 1280,
			Density = 2f,
			ScaledDensity = 2f
		};

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			return defType == "dimen" && Dimens.TryGetValue(name, out var dimen) ? dimen.Id : 0;
		}

		public int GetDimensionPixelSize(int id)
		{
			// An id not in Dimens makes First throw InvalidOperationException, where Android
			// throws Resources.NotFoundException.
			return Dimens.Values.First(d => d.Id == id).Pixels;
		}
	}
}
