/*
 * Code-behind for a page that runs a scan at a location and lists its results. The constructor
 * creates a ScanLocationViewModel as the binding context. A two-segment control switches the list
 * between the scanned and the not-found items. Tapping an item's info pushes a detail page, and
 * the location label opens a location search whose pick is passed to the view model. The toggle
 * button starts and stops scanning, and leaving the page stops it too.
 */
using System;
using System.Drawing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using ItemSelectedEventArgs = GARMEVIO.Mobile.Core.ViewModels.ItemSelectedEventArgs;
using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using Size = System.Drawing.Size;
using Thickness = Xamarin.Forms.Thickness;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewScanPage
    {
        public ScanLocationViewModel ViewModel => BindingContext as ScanLocationViewModel;
        public NewScanPage()
        {
            InitializeComponent();

            // ViewModel only casts BindingContext, so this must come before the subscription
            // below, or ViewModel would be null there.
            BindingContext = new ScanLocationViewModel();

            // Segments are numbered in the order they are added, so ChangeSegment maps 0 to
            // ScannedItems and 1 to UnScannedItems.
            segmentControl.AddSegment("SCANNED", true);
            segmentControl.AddSegment("NOT FOUND", true);
            segmentControl.SelectedSegmentChanged += (s, e) => ChangeSegment(e);
            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                // The push only happens when AppInfo reports navigation is available, and
                // FinishedNavProcess runs after it completes.
                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PushAsync(new ItemDetailPage(e.Id, e.Value.ToItemType()));
                    AppInfo.FinishedNavProcess();
                }
            };
        }
        protected override bool OnBackButtonPressed()
        {
            // Scanning is stopped before the base class handles the back press.
            ViewModel.StopScanning();
            return base.OnBackButtonPressed();
        }
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // A page popped by any route, including the navigation bar back button, loses its
            // parent, so an active scan is ended here as well.
            if (Parent == null)
                ViewModel?.StopScanning();
        }
        public void ChangeSegment(int e)
        {
            switch (e)
            {
                // Any other index leaves the current ItemsSource in place.
                case 0:
                    scannedItemListView.ItemsSource = ViewModel.ScannedItems;
                    break;
                case 1:
                    scannedItemListView.ItemsSource = ViewModel.UnScannedItems;
                    break;
            }
        }
        public async void LocationLabelClicked(object sender, EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var pg = new LocationSearchPage(false, false, false){
                    Title = "Select Location"
                }; pg.ItemSelected += LocationSelected;
                await Navigation.PushAsync(pg, true);
                AppInfo.FinishedNavProcess();
            }

        }
        public void LocationSelected(object sender, GARMEVIO.Mobile.Core.ViewModels.ItemSelectedEventArgs args)
        {
            ViewModel.UpdateLocation(args.Id, args.Value);
        }

        public void ToggleButton_Clicked(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            // The button's text doubles as the scan state. A tap on "Start Scan" relabels it "Stop
            // Scan" and starts scanning, and any other text does nothing.
            if (btn.Text == "Start Scan")
            {
                btn.Text = "Stop Scan";
                ViewModel.StartScanning();
            }

            else if (btn.Text == "Stop Scan")
            {
                btn.Text = "Start Scan";
                ViewModel.StopScanning();
            }
        }
    }
}
