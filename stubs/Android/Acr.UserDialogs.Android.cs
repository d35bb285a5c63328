// Stand-in for Acr.UserDialogs' Android part (not served here): UserDialogsImpl, which shows a
// prompt as a dialog fragment over the activity in front, and the prompt fragment. The fragment
// shows the prompt through Xamarin.Forms as the netstandard stand-in does (a PromptPage pushed
// modally), and its dialog's text field (id Int32.MaxValue) is that page's Entry.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs.Fragments;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Acr.UserDialogs
{
	public class UserDialogsImpl : FormsUserDialogs
	{
		static readonly ConditionalWeakTable<PromptConfig, TaskCompletionSource<PromptResult>> PendingPrompts =
			new ConditionalWeakTable<PromptConfig, TaskCompletionSource<PromptResult>>();

		public UserDialogsImpl(Func<Activity> getTopActivity)
		{
			TopActivityFunc = getTopActivity;
		}

		public static string FragmentTag { get; set; } = "UserDialogs";

		protected Func<Activity> TopActivityFunc { get; }

		public override Task<PromptResult> PromptAsync(PromptConfig config)
		{
			var result = new TaskCompletionSource<PromptResult>();
			PendingPrompts.AddOrUpdate(config, result);
			ShowDialog<PromptAppCompatDialogFragment, PromptConfig>((AppCompatActivity)TopActivityFunc(), config);
			return result.Task;
		}

		protected virtual IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
			where TFragment : AbstractAppCompatDialogFragment<TConfig>, new()
			where TConfig : class, new()
		{
			var fragment = new TFragment();
			activity.RunOnUiThread(() =>
			{
				fragment.Config = config;
				fragment.Show(activity.SupportFragmentManager, FragmentTag);
			});
			return new DisposableAction(() => activity.RunOnUiThread(fragment.Dismiss));
		}

		internal static void SetPromptResult(PromptConfig config, PromptResult result)
		{
			if (config != null && PendingPrompts.TryGetValue(config, out var pending))
			{
				PendingPrompts.Remove(config);
				pending.TrySetResult(result);
			}
		}
	}
}

namespace Acr.UserDialogs.Fragments
{
	public abstract class AbstractAppCompatDialogFragment<T> : AppCompatDialogFragment where T : class
	{
		public T Config { get; set; }
	}

	public class PromptAppCompatDialogFragment : AbstractAppCompatDialogFragment<PromptConfig>
	{
		PromptPage _page;

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			var config = Config;
			_page = new PromptPage(config);
			var dialog = new Dialog(Activity);
			((Android.Views.ViewGroup)dialog.Window.DecorView).AddView(new PromptEditText(Activity, _page) { Id = int.MaxValue });
			ShowAsync(_page, config);
			return dialog;
		}

		public override void Dismiss()
		{
			base.Dismiss();
			Close(_page);
		}

		static async void ShowAsync(PromptPage page, PromptConfig config)
		{
			await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(page, false);
			var result = await page.Result;
			Close(page);
			UserDialogsImpl.SetPromptResult(config, result);
		}

		static void Close(PromptPage page)
		{
			var navigation = Xamarin.Forms.Application.Current?.MainPage?.Navigation;
			if (page != null && navigation?.ModalStack.LastOrDefault() == page)
				navigation.PopModalAsync(false);
		}

		/// <summary>The dialog's text field: the prompt page's Entry.</summary>
		sealed class PromptEditText : Android.Widget.EditText
		{
			readonly PromptPage _page;

			public PromptEditText(Context context, PromptPage page) : base(context)
			{
				_page = page;
			}

			public override string Text
			{
				get => _page.Entry.Text;
				set => _page.Entry.Text = value;
			}
		}
	}
}
