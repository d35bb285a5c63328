/*
 * Sets up a tag-scan filter screen: it creates its own filter view model, adds the manufacturer
 * option views that model supplies, and on start pushes a scan page given that same view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddNewTagsFilterPage : ContentPage
	{
		WirelessScanFiltersViewModel ViewModel => BindingContext as WirelessScanFiltersViewModel;

		public AddNewTagsFilterPage()
		{
			InitializeComponent();

			// Must come before the loop, because ViewModel reads BindingContext.
			BindingContext = new WirelessScanFiltersViewModel();
			NavigationPage.SetBackButtonTitle(this, "Filter");

			foreach (View v in ViewModel.ManufacturerOptions())
			{
				_MfgRadioStack.Children.Add(v);
			}
		}

		async void StartScanning(object sender, EventArgs e)
		{
			ViewModel.LogAction(LogActionType.Clicked, "Start Scanning");

			if (AppInfo.IsNavigationAvailable())
			{
				// The scan page receives this page's view model instance.
				await Navigation.PushAsync(new AddNewTagsScanPage(ViewModel));

				AppInfo.FinishedNavProcess();
			}
		}
	}
}
