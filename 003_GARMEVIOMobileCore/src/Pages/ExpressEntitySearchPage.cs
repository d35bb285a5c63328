/*
 * Lists scanned entities, called locations in its alerts, so one can be picked; it is backed by an
 * ExpressEntitySearchViewModel built from the items passed in. A hardware scan matching one entity
 * selects it at once, several matches refresh the list, and none shows an alert. Selecting raises
 * ItemSelected and closes the page, while the close button raises Closed with the view model's
 * current choices. The scanner listener runs only while the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.Pages
{    
    public class ExpressEntitySearchPage : BaseListingPage
    {
        private readonly IEnumerable<CardViewCellModel> _scannedItems;
        /// <summary>
        /// Decides how the page leaves after a selection: false pops it as a modal, true pops it
        /// from the navigation stack.
        /// </summary>
        private readonly bool _letParentCloseModal;
        private readonly EntityScannerListener _scannerListener;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler ShowTransferTicketItemAddedToast;
        /// <summary>
        /// Raised with the view model's entity choices when the close button is pressed.
        /// </summary>
        public event EventHandler<List<CardViewCellModel>> Closed;

        private ExpressEntitySearchViewModel ViewModel => BindingContext as ExpressEntitySearchViewModel;

        public ExpressEntitySearchPage(IEnumerable<CardViewCellModel> scannedItems, bool letParentCloseModal = false)
        {
            _scannedItems = scannedItems;
            // With RaiseSingleScan on, the listener raises single-entity scans.
            _scannerListener = new EntityScannerListener(false) {RaiseSingleScan = true};
            _letParentCloseModal = letParentCloseModal;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ExpressEntitySearchViewModel(_scannedItems);
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            _listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, "PullToRefreshAllowed");

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;

            CloseButtonPressed += OnClosed;
        }

        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No locations found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // Only the first entity is used, and selection is moved to the main thread because it
            // navigates.
            Device.BeginInvokeOnMainThread(() => { GotoItem(e.Entities.First()); });
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            ViewModel.RefreshFromBarCode(e);
        }

        private void OnClosed(object sender, EventArgs e)
        {
            List<CardViewCellModel> convertedItems = ViewModel.GetEntityItemChoices();

            Closed?.Invoke(sender, convertedItems);
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await ActionSetTransferTicketLocation(model);
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// ItemSelected is raised before the page closes, so subscribers receive the title, id and
        /// value while the page is still on the stack.
        /// </summary>
        private async Task ActionSetTransferTicketLocation(CardViewCellModel model)
        {
            ItemSelected?.Invoke(this,
                new ItemSelectedEventArgs { Name = model.Title, Id = model.Id, Value = model.Value });

            if (!_letParentCloseModal)
            {
                // The modal pop is dispatched to the main thread and not awaited, so this method
                // returns before the page has closed.
                Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
            }
            else
            {
                await Navigation.PopAsync();
            }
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
