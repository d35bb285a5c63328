// Stand-in for the AndroidX (AppCompat, Fragment) members that 004 uses.
using Android.App;
using Android.Content;
using Android.OS;

namespace AndroidX.Fragment.App
{
	public class FragmentActivity : Activity
	{
		public FragmentActivity()
		{
			SupportFragmentManager = new FragmentManager(this);
		}

		public FragmentManager SupportFragmentManager { get; }
	}

	public class FragmentManager : Java.Lang.Object
	{
		internal FragmentManager(FragmentActivity activity)
		{
			Activity = activity;
		}

		internal FragmentActivity Activity { get; }
	}

	public class Fragment : Java.Lang.Object
	{
		public FragmentActivity Activity { get; internal set; }
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }

		public bool IsShowing { get; private set; }

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			return new Dialog(Activity);
		}

		/// <summary>Shows the fragment's dialog over the activity that owns the manager.</summary>
		public void Show(FragmentManager manager, string tag)
		{
			Activity = manager.Activity;
			Dialog = OnCreateDialog(null);
			IsShowing = true;
		}

		public virtual void Dismiss()
		{
			IsShowing = false;
		}
	}
}

namespace AndroidX.AppCompat.App
{
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}

	public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
	{
	}

	public static class AppCompatDelegate
	{
		public const int ModeNightNo = 1;

		public static int DefaultNightMode { get; set; }
	}

	public abstract class ActionBar : Java.Lang.Object
	{
		public class LayoutParams : global::Android.Views.ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public int Gravity;
		}
	}
}

namespace AndroidX.AppCompat.Widget
{
	public class Toolbar : global::Android.Views.ViewGroup
	{
		public Toolbar(Context context) : base(context)
		{
		}

		/// <summary>Raised for a tap on one of the toolbar's action items that has no click listener of its own.</summary>
		public event System.EventHandler<MenuItemClickEventArgs> MenuItemClick;

		/// <summary>The user taps the toolbar's action item (the stand-in draws none).</summary>
		public void PerformMenuItemClick()
		{
			MenuItemClick?.Invoke(this, new MenuItemClickEventArgs());
		}

		public class MenuItemClickEventArgs : System.EventArgs
		{
		}

		public new class LayoutParams : AndroidX.AppCompat.App.ActionBar.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}
		}
	}
}

namespace AndroidX.AppCompat.View.Menu
{
	// 004 names this namespace in a using only.
	public class MenuBuilder : Java.Lang.Object
	{
	}
}
