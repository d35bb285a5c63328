/*
 * Lists stock points for selection and lets a barcode scan pick one. The scanner listener is
 * limited to stock locations and runs only while the page is visible. A single match is selected
 * straight away through GotoItem, which raises ItemSelected and pops the page, while several
 * matches refresh the list through the view model. Callers such as the express setup page
 * subscribe to ItemSelected to receive the choice.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class StockpointSearchPage : BaseListingPage
    {
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        private StockpointSearchViewModel ViewModel => BindingContext as StockpointSearchViewModel;
        private readonly Scanner.EntityScannerListener _scannerListener;

        public StockpointSearchPage()
        {
            _scannerListener = new Scanner.EntityScannerListener(false);
            // Scans are restricted to stock locations, and RaiseSingleScan makes a lone match
            // raise SingleEntityScanned.
            _scannerListener.CurrentFilter = EntityFilterType.StockLocation;
            _scannerListener.RaiseSingleScan = true;

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new StockpointSearchViewModel();
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _scannerListener.NoResults += OnNoScanResults;

            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
        }

        /// <summary>
        /// ItemSelected is raised before the page is popped, and the modal or stack pop is chosen
        /// to match how the page was pushed.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs() { Name = model.Title, Id = model.Id, Value = model.Value });
                if (IsModal)
                {
                    await Navigation.PopModalAsync();
                }
                else
                {
                    await Navigation.PopAsync();
                }

                AppInfo.FinishedNavProcess();
            }
        }

        void OnNoScanResults(object sender, Scanner.ScannedBarcodeEventArgs e)
        {
            //Don't allow scanning while alert is opened
            _scannerListener.Stop();

            //await DisplayAlert - GUI Thread is halted by Reader
            //Show a regular alert
            ShowAlert("No stock locations found for '" + e.Barcode + "'.",
                "Scan Results");

            //If we want to restart the reader when the GUI thread is no longer frozen
            _scannerListener.Start();
        }

        void OnScannedSingleEntity(object sender, Scanner.EntitiesScannedEventArgs e)
        {
            // The single scanned stock point is selected on the main thread, which raises
            // ItemSelected and closes the page.
            Device.BeginInvokeOnMainThread(() =>
            {
                GotoItem(e.Entities.First());
            });
        }

        void OnScannedEntities(object sender, Scanner.EntitiesScannedEventArgs e)
        {
            // Several matches replace the listing with the scanned results instead of choosing
            // one.
            ViewModel.RefreshFromBarCode(e);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }
    }
}
