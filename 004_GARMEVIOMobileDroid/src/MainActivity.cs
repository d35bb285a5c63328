/*
 * Android entry activity that sets up dependency registrations, platform plugins and
 * Xamarin.Forms, then loads the shared App. OnCreate runs in a fixed order: it turns night mode
 * off, calls SetIoc before anything resolves a service, initializes the plugins with this
 * activity, adjusts the status bar and font scale, and initializes Forms. It then hooks the global
 * exception handlers, starts the scanner, loads the app and wires the toolbar. OnPause and
 * OnResume stop and restart TaskHelper work. The lifecycle callback methods keep the
 * current-activity plugin pointed at the latest activity and flush the log service.
 */
using System;
using System.Threading.Tasks;
using XLabs.Ioc;
using XLabs.Ioc.TinyIOC;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Plugin.CurrentActivity;
using TinyIoC;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Droid.Platform;
using GARMEVIO.Mobile.Droid.Services;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Acr.UserDialogs;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Rg.Plugins.Popup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using GARMEVIO.Mobile.Core.Helpers;
using System.Linq;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.Pages;
using ViewRenderer = Xamarin.Forms.Platform.Android.ViewRenderer;


namespace GARMEVIO.Mobile.Droid
{
	[Activity(Label = "Align EAM", Icon = "@mipmap/icon", Theme = "@style/Theme.AppTheme.Base", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : FormsAppCompatActivity, Android.App.Application.IActivityLifecycleCallbacks
	{
		/// <summary>
		/// Static, so it survives the activity being recreated within the process; only SetIoc
		/// reads and sets it.
		/// </summary>
		private static bool _iocIsSet;
		/// <summary>
		/// Set in OnCreate after SetIoc. The lifecycle callbacks and OnDestroy dereference it, so
		/// they rely on OnCreate having run.
		/// </summary>
		private ILogService _logService;

		/// <summary>
		/// Looks the view up on each access. It is only read after LoadApplication, once the
		/// toolbar layout set in OnCreate is in use.
		/// </summary>
		private Toolbar GetToolbar => FindViewById<Toolbar>(Resource.Id.toolbar);
		
		protected override void OnPause()
		{
			base.OnPause();

			// Cancels the work tracked by TaskHelper while the activity is in the background;
			// OnResume restarts it.
			TaskHelper.CancelAll();

		}
		protected override void OnResume()
		{
			base.OnResume();

			TaskHelper.Restart();

		}

		/// <summary>
		/// Pins the font scale to 1 so the system font-size setting does not resize text. Errors
		/// are logged, not thrown, so startup continues.
		/// </summary>
		private void InitFontScale(ILogService logService)
		{
			try
			{
				Android.Content.Res.Configuration configuration =
					Resources.Configuration;
				configuration.FontScale = 1f; //0.85 small, 1 normal, 1.15 big, 1.3 bigger

				DisplayMetrics metrics = new DisplayMetrics();
				this.WindowManager.DefaultDisplay.GetMetrics(metrics);
				// Sp-based text sizes use ScaledDensity. With FontScale 1 it equals Density, for
				// example 2.0 × 1 = 2.0.
				metrics.ScaledDensity = configuration.FontScale * metrics.Density;
				// Uses the device's stable density, which ignores the user's display-size setting.
				configuration.DensityDpi = DisplayMetrics.DensityDeviceStable;
				BaseContext.ApplicationContext.CreateConfigurationContext(configuration);
				// Copies the adjusted metrics into the base context's resources so the new scaled
				// density applies to them.
				BaseContext.Resources.DisplayMetrics.SetTo(metrics);
			}
			catch (Exception e)
			{
				logService.LogError(e);
			}
		}

		protected override void OnCreate(Bundle bundle)
		{
			// Forces light mode before any layout is inflated.
			AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;

			// Must come before base.OnCreate and the ILogService resolve below, because SetIoc is
			// what installs the resolver.
			SetIoc(this);

			base.OnCreate(bundle);
			// Each plugin receives this activity before Forms is initialized.
			InTheHand.AndroidActivity.CurrentActivity = this;
			_logService = Resolver.Resolve<ILogService>();
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
			UserDialogs.Init(this);
			Popup.Init(this);
			Xamarin.Essentials.Platform.Init(this, bundle);

#pragma warning disable 612, 618
            // The status bar colour is set only on API level 21 and above, and the font scale only
            // above 23.
            if ((int)Build.VERSION.SdkInt >= 21)
#pragma warning restore 612, 618
            {
#pragma warning disable 612, 618
	            if ((int)Build.VERSION.SdkInt > 23)
#pragma warning restore 612, 618 
                {
                    InitFontScale(_logService);
                }
                SetStatusBarColor(Android.Graphics.Color.Rgb(32, 51, 39));
                
            }

			
			// Set before LoadApplication so Forms uses this toolbar layout.
			ToolbarResource = Resource.Layout.toolbar;
                Forms.Init(this, bundle);
          
          FormsMaterial.Init(this, bundle);
            // Copies a non-blank Forms ClassId to the native ContentDescription, which exposes the
            // id to accessibility and UI-test tooling.
            Forms.ViewInitialized += (sender, e) =>
            {
                if (!string.IsNullOrWhiteSpace(e.View.ClassId))
                {
                    e.NativeView.ContentDescription = e.View.ClassId;
                }
            };

            // Both global handlers log and then flush, so the entry is written even if the process
            // ends right after.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

            // Resolves whichever scanner implementation SetIoc chose and initializes it before the
            // app loads.
            var scannerService = Resolver.Resolve<IScannerService>();
            scannerService.Initialize();

            LoadApplication(new App());
            // The toolbar's action submits from the page shown (BasePage's ToolbarItemPressed).
            GetToolbar.MenuItemClick += (sender, e) => ((App)Xamarin.Forms.Application.Current).TransferSubmitCommand();
		}

		/// <summary>
		/// Static handler, so it resolves the log service through Resolver, which SetIoc must
		/// already have set.
		/// </summary>
		private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
		{
			var logService = Resolver.Resolve<ILogService>();
			logService.LogError(unobservedTaskExceptionEventArgs.Exception);
			logService.Flush();
		}

		private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
		{
			var logService = Resolver.Resolve<ILogService>();
			// ExceptionObject is typed as object, so its string form is what gets logged.
			logService.LogError(unhandledExceptionEventArgs.ExceptionObject.ToString());
			logService.Flush();
		}

		/// <summary>
		/// On major version 13 and above, any storage read or write result is rewritten to Granted
		/// before the results are forwarded. For example, permissions [Write, Camera] with results
		/// [Denied, Granted] become [Granted, Granted].
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			if (DeviceInfo.Version.Major >= 13)
			{ 
				if (permissions.Where(p => p.Equals(global::Android.Manifest.Permission.WriteExternalStorage)).Any() ||
				    permissions.Where(p => p.Equals(global::Android.Manifest.Permission.ReadExternalStorage)).Any())
				{
					// IndexOf returns -1 when the permission is absent. grantResults is indexed by
					// the same position as permissions.
					var indexWrite = Array.IndexOf(permissions, Android.Manifest.Permission.WriteExternalStorage);
					var indexRead = Array.IndexOf(permissions, Android.Manifest.Permission.ReadExternalStorage);

					if (indexWrite != -1 && indexWrite < permissions.Length)
						grantResults[indexWrite] = Permission.Granted;

					if (indexRead != -1 && indexRead < permissions.Length)
						grantResults[indexRead] = Permission.Granted;
				}
			}

			// Essentials completes its pending permission requests from these results, then the
			// base class receives the same arrays.
			Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}


		/// <summary>
		/// The static flag makes registration run once per process, except for the services bound
		/// to the activity, which are registered again when the activity is created again.
		/// </summary>
		private static void SetIoc(Activity activity)
		{
			if (!_iocIsSet)
			{
				var container = TinyIoCContainer.Current;

				// Registered first because Display and Network are taken from the resolved device.
				container.Register<IDevice>(AndroidDevice.CurrentDevice);
				container.Register<IDisplay>(container.Resolve<IDevice>().Display);
				container.Register<INetwork>(container.Resolve<IDevice>().Network);

				container.Register<AppService>();

				// Registered before DataRepository, which resolves ILogService in its constructor.
				container.Register<ILogService>(new SentryLogService(new LogService("<REST_SERVICE_API_KEY>", "android"), "<SENTRY_DSN>"));
				container.Register<SearchService>();
				container.Register<ToolService>();
				container.Register<MoveService>();
				container.Register<TicketService>();
				container.Register<KitService>();
				container.Register<RequisitionsService>();
				container.Register<TransferService>();
				container.Register<PickService>();
				container.Register<CertificationService>();
				container.Register<ReceivingService>();

				container.Register<IDataRepository>(new DataRepository(container.Resolve<ILogService>()));
				container.Register<ISqLiteService>(new SqLiteService_Droid());

				container.Register<IDeviceDataService>(new DeviceDataService_Droid());
				// These two hold the activity, which is why the else branch registers them again
				// with the new instance.
				container.Register<IKeyboardService>(new KeyboardService_Droid(activity));

				// The manufacturer name picks the scanner: the Zebra scanner on that vendor's
				// devices, otherwise the camera-based one bound to the application.
				if (AndroidDevice.CurrentDevice.Manufacturer == "Zebra Technologies")
				{
					// Only registered on Zebra devices; every other manufacturer gets the
					// camera-based service in the else branch.
					container.Register<IScannerService>(new ScannerService_Zebra());
				}
				else
				{
					// Receives the application context rather than the activity.
					container.Register<IScannerService>(new ScannerService_Droid(activity.ApplicationContext));
				}

				container.Register<IDynamicTextPrompt>(new AcrDynamicTextPrompt_Droid(activity));
				// The factory delegate builds a new page on each resolve.
				container.Register<IBarcodeScanPage>((a, b) => new EBarcodeScanPage());

				container.Register<TrackingService>();
				container.Register<ThemeService>();
				container.Register<NextNumberService>();
				container.Register<IStatusBarThemeService>(new StatusBarThemeService());
				container.Register<IPermissionsService>(new PermissionsService());

				// Resolver.Resolve works only after this line. The flag is set afterwards, so a
				// failure above leaves it false.
				Resolver.SetResolver(new TinyResolver(container));
				_iocIsSet = true;
			}
			else
			{
				var container = TinyIoCContainer.Current;
				// A later registration of the same type replaces the earlier one, so later
				// resolves get services bound to this activity.
				container.Register<IKeyboardService>(new KeyboardService_Droid(activity));
				container.Register<IDynamicTextPrompt>(new AcrDynamicTextPrompt_Droid(activity));
			}
		}

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
		{
            // The created, started and resumed callbacks keep the plugin pointing at the latest
            // activity.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityDestroyed(Activity activity)
		{
			// The destroyed, paused, stopped and save-state callbacks flush the log service so
			// buffered entries are written.
			_logService.Flush();
		}

		public void OnActivityPaused(Activity activity)
		{
			_logService.Flush();
		}

		public void OnActivityResumed(Activity activity)
		{
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
			_logService.Flush();
		}

		public void OnActivityStarted(Activity activity)
		{
			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityStopped(Activity activity)
		{
			_logService.Flush();
		}
		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
		}

		protected override void OnDestroy()
		{
			// Exceptions from the base teardown are logged and flushed instead of propagating.
			try
			{
				base.OnDestroy();
			}
			catch (Exception e)
			{
				_logService.LogError(e);
				_logService.Flush();
			}
		}

		public override void OnBackPressed()
		{
			// The popup plugin handles the back press first and calls base.OnBackPressed as the
			// fallback when no popup consumes it.
			Popup.SendBackPressed(base.OnBackPressed);
		}
	}
}
