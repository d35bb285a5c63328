/*
 * Sets up the Xamarin.Forms app: it opens on a navigation page around the launch page, resets
 * AppInfo state on start, and sends MessagingCenter messages on resume and transfer submit for
 * subscribers to handle.
 */
using GARMEVIO.Mobile.Core.Pages;
using Ninject;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GARMEVIO.Mobile.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Xamarin.Forms.Application
	{
		public App()
		{
			InitializeComponent();

			MainPage = new NavPage(new AppLaunchPage());
			Connectivity.ConnectivityChanged += (sender, e) =>
			{
			};
		}

		protected override void OnStart()
		{
			AppInfo.ResetToneCount();
			AppInfo.ShowNetworkActivity(false);
			AppInfo.SetIsFromReturn(false);
			AppInfo.SetIsFromSearch(false);
			
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
			// This has no effect unless something has subscribed to "CheckAutoConnect" with App as
			// the sender type.
			MessagingCenter.Send(this, "CheckAutoConnect");
		}

        public void TransferSubmitCommand()
        {
            // This lets callers holding the App trigger "SubmitTransfer" subscribers without a
            // reference to them.
            MessagingCenter.Send(this, "SubmitTransfer");
        }

    }
}
