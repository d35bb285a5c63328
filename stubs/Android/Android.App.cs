// Stand-in for Mono.Android's Android.App members that 004 uses. An Activity's lifecycle methods
// are protected as on Android; Perform* lets a launcher play Android's part and call them.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1
	}

	public class Application : ContextWrapper
	{
		static Application _context;

		public Application() : base(null)
		{
		}

		// The process's application context; the stand-in makes one on first use.
		public static Context Context => _context ?? (_context = new Application());

		public interface IActivityLifecycleCallbacks
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
			void OnActivityStarted(Activity activity);
			void OnActivityStopped(Activity activity);
		}
	}

	public class Activity : ContextThemeWrapper
	{
		public Activity() : base(Application.Context)
		{
			Window = new Window(this);
		}

		public Window Window { get; }

		public IWindowManager WindowManager { get; } = new WindowManager();

		public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

		public bool IsFinishing { get; private set; }

		public T FindViewById<T>(int id) where T : View
		{
			return Window.DecorView.FindViewById<T>(id);
		}

		/// <summary>Runs the action now on the main thread, else queues it there.</summary>
		public void RunOnUiThread(Action action)
		{
			if (HeadlessPlatform.IsMainThread)
				action();
			else
				HeadlessPlatform.BeginInvokeOnMainThread(action);
		}

		public void Finish()
		{
			// Only sets the flag: Android goes on to pause, stop and destroy a finishing activity,
			// but here no lifecycle method runs and a launcher has to call the Perform methods
			// itself.
			IsFinishing = true;
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		public virtual void OnBackPressed()
		{
			Finish();
		}

		// The launcher's way in: Android calls the protected lifecycle methods in this order.
		public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
		public void PerformStart() => OnStart();
		public void PerformResume() => OnResume();
		public void PerformPause() => OnPause();
		public void PerformStop() => OnStop();
		public void PerformDestroy() => OnDestroy();
	}

	public abstract class Service : ContextWrapper
	{
		protected Service() : base(Application.Context)
		{
		}

		public abstract IBinder OnBind(Intent intent);

		public virtual void OnDestroy()
		{
		}
	}

	public class Dialog : Java.Lang.Object
	{
		public Dialog(Context context)
		{
			Window = new Window(context);
		}

		public Window Window { get; }

		/// <summary>
		/// Always null in this stub, whereas Android's Dialog returns the view that has focus in
		/// its window.
		/// </summary>
		public View CurrentFocus => null;

		public T FindViewById<T>(int id) where T : View
		{
			return Window.DecorView.FindViewById<T>(id);
		}
	}
}
