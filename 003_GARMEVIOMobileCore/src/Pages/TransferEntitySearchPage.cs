using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// A search and barcode-scan page for choosing a transfer destination. The choice is reported
    /// through ItemSelected, and the collected choices through Closed.
    /// </summary>
    public class TransferEntitySearchPage : BaseListingPage
    {
        /// <summary>
        /// Event for when the user has made a selection for the parent page.
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// Event for when the user has successfully add an item to the transferticket
        public event EventHandler ShowTransferTicketItemAddedToast;

        /// <summary>
        /// Event for when the user has completed the search activity for the parent page.
        /// </summary>
        public event EventHandler<List<CardViewCellModel>> Closed;

        private readonly IEnumerable<CardViewCellModel> _scannedItems;
        private readonly bool _letParentCloseModal;
        private readonly EntityScannerListener _scannerListener;

        /// <summary>
        /// Get the view model attached to the binding context.
        /// </summary>
        private TransferEntitySearchViewModel ViewModel
        {
            get { return BindingContext as TransferEntitySearchViewModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="letParentCloseModal"></param>
        public TransferEntitySearchPage(IEnumerable<CardViewCellModel> scannedItems, bool letParentCloseModal = false)
        {
            _scannedItems = scannedItems;
            // RaiseSingleScan is false, so from the handlers shown, scan results are expected
            // through EntitiesScanned rather than by jumping straight to one item.
            _scannerListener = new EntityScannerListener(false) { RaiseSingleScan = false };
            _letParentCloseModal = letParentCloseModal;
            InitBase();
        }

        /// <summary>
        /// Set binding context to the employee search icon view model.
        /// </summary>
        public override void Init()
        {
            BindingContext = new TransferEntitySearchViewModel(_scannedItems);
        }

        /// <summary>
        /// Allows bindings to be set to bindable properties after the constructor has resolved. 
        /// </summary>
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
            // The scanner is stopped while the alert is shown so further scans cannot stack
            // alerts. It is restarted once ShowAlert returns.
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // GotoItem navigates, so it is marshalled to the UI thread. First() throws if the
            // entity list is empty.
            Device.BeginInvokeOnMainThread(() =>
            {
                GotoItem(e.Entities.First());
            });
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            ViewModel.RefreshFromBarCode(e);
        }

        /// <summary>
        /// Invoked when the page is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosed(object sender, EventArgs e)
        {
            /// Returns list of CardViewCellModel.
            var arrayList = ViewModel.GetEntityItemChoices();
            // Fires with the view model's current choices whenever the close button is pressed,
            // whether or not anything was picked.
            Closed?.Invoke(sender, arrayList);
        }

        /// <summary>
        /// Invoked when the list view cell is selected or to handle behavior on cell double click.
        /// </summary>
        /// <param name="model">View model attached to the binding context.</param>
        internal async override void GotoItem(CardViewCellModel model)
        {
            /// Verify page is visible before navigating!
            if (AppInfo.IsNavigationAvailable())
            {
                // ActionSetTransferTicketLocation is awaited before FinishedNavProcess, so the
                // navigation lock is released only after the pop has been issued.
                await ActionSetTransferTicketLocation(model);
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Executes the cell selected action for transfer ticket.
        /// </summary>
        /// <param name="model">View model attached to the binding context.</param>
        private async Task ActionSetTransferTicketLocation(CardViewCellModel model)
        {
            /// Call itemselected event added that was handle for employeesearchpage in its 
            /// constructor when the employeesearchpage's layout was created "new TransferEntitySearchPage(ScannedItems);".
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs() { Name = model.Title, Id = model.Id, Value = model.Value });

            /// transfer ticket is built from the modal, so pop that modal
            if (!_letParentCloseModal)
            {
                // When this page owns the modal, it pops the modal on the main thread after
                // ItemSelected has run. Otherwise the parent keeps the modal, and only this page
                // is popped from the navigation stack.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopModalAsync();
                });
            }
            else
            {
                ///pop from search results page
                await Navigation.PopAsync();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Scanning runs only while the page is visible, so scans made on other pages never
            // reach this listener.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }
    }
}
