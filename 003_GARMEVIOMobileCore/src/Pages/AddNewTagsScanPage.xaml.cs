/*
 * Runs a wireless tag scan page built from the given filters and lets the user open a found tag's
 * details or create a new tag from it. Scanning starts on appearing when no tags are listed yet,
 * and stops whenever the page disappears.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.ViewModels;
using System.Linq;

namespace GARMEVIO.Mobile.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddNewTagsScanPage : ContentPage
	{
        /// <summary>
        /// Is null if the binding context is not a ScanNewTagViewModel.
        /// </summary>
        ScanNewTagViewModel ViewModel => BindingContext as ScanNewTagViewModel;

		public AddNewTagsScanPage (WirelessScanFiltersViewModel filters)
		{
			InitializeComponent ();
            BindingContext = new ScanNewTagViewModel(filters);
            NavigationPage.SetBackButtonTitle(this, "");
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The != true check treats a missing list like an empty one. When tags were already
            // found, such as on return from a pushed page, scanning is not restarted.
            if(ViewModel?.ScannedTags?.Any() != true)
                ViewModel.StartScanning(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This also runs when a detail or create page is pushed on top.
            ViewModel.StopScanning();
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.StopScanning();
            return base.OnBackButtonPressed();
        }

        async void ShowDeviceInfo(object sender, EventArgs e)
        {
            var deviceInfo = (sender as BindableObject)?.BindingContext as WirelessTagViewModel;
            // The push runs only when AppInfo allows navigation, and FinishedNavProcess is called
            // after the push completes.
            if (deviceInfo != null && AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new WirelessTagInfoPage(deviceInfo));
                AppInfo.FinishedNavProcess();
            }
        }

        async void AddTag(object sender, EventArgs e)
        {
            // The tapped element's binding context gives the scanned tag.
            var item = (sender as BindableObject)?.BindingContext as WirelessTagViewModel;
            if (item != null && AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new CreateNewTagPage(item));
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
