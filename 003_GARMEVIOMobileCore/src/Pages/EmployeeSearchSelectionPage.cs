/*
 * Besides tapping a row, the user can choose an employee by scanning a barcode. The scanner
 * listener is limited to employees, starts when the page appears and stops when it disappears. A
 * single scanned match goes through GotoItem as a tap would, several matches refill the list
 * through the view model, and no match shows an alert. Express and pick-ticket sign-off also open
 * a SignaturePage, and only pick-ticket sign-off passes the ticket and transfer items along.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Picks an employee from a search list or by barcode scan. The listing type decides the
    /// result: sign-off goes to a SignaturePage, and clock-in and ticket selection raise
    /// SelectedEmployee and close the modal.
    /// </summary>
    public class EmployeeSearchSelectionPage : BaseListingPage
    {
        private readonly EmployeeListingType _listingType;
        /// <summary>
        /// The number of chosen items, passed unchanged to every SignaturePage opened from here.
        /// </summary>
        private readonly int _chosenAmount;
        private readonly EntityScannerListener _scannerListener;

        private SqlTransferTicket _transferTicket;
        private List<SqlTransferItem> _transferItems;

        public event EventHandler<SelectedEmployeeEventArgs> SelectedEmployee;
        public class SelectedEmployeeEventArgs : EventArgs
        {
            public Guid Id { get; set; }
            public string Name { get; set; }
        }



        private EmployeeListingViewModel ViewModel => BindingContext as EmployeeListingViewModel;

        public EmployeeSearchSelectionPage(EmployeeListingType listingType, SqlTransferTicket transferTicket = null, List<SqlTransferItem> transferItems = null, int chosenItems = 0)
        {
            _listingType = listingType;
            _transferTicket = transferTicket;
            _transferItems = transferItems;
            _chosenAmount = chosenItems;
            // The listener is filtered to employees, and its three events are connected in
            // InitBindings.
            _scannerListener = new EntityScannerListener(false) { CurrentFilter = EntityFilterType.Employee, RaiseSingleScan = true };
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new EmployeeListingViewModel(true);

            // Every listing type except clock-in gets a SKIP toolbar item, which calls GotoItem
            // with no model.
            if (_listingType != EmployeeListingType.ClockInSelection)
            {
                AddToolbarItem("SKIP", "", true, SkipAction, "Skip Toolbar Item");
            }
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
        }

        private void ShowTransferFailedMessage()
        {
            ShowAlert("Item transfer failed", "Please try again");
        }

        /// <summary>
        /// Each listing type has its own branch, and a type not listed does nothing. The signature
        /// branches read model?.Title, so a skip opens a SignaturePage with a null name.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (_listingType == EmployeeListingType.TransferSignatureSelection)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new SignaturePage(_listingType, model?.Title, null, null, _chosenAmount), false, true);

                    AppInfo.FinishedNavProcess();

                }
            }
            else if (_listingType == EmployeeListingType.ClockInSelection || _listingType == EmployeeListingType.TicketSelection)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // The event is raised before the modal is popped and carries the row's Id and
                    // title.
                    SelectedEmployee?.Invoke(this, new SelectedEmployeeEventArgs()
                    { Id = model.Id, Name = model.Title });

                    await Navigation.PopModalAsync();
                    AppInfo.FinishedNavProcess();
                }

            }
            else if (_listingType == EmployeeListingType.PickTicketsSignatureSelection)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new SignaturePage(_listingType, model?.Title, _transferTicket, _transferItems, _chosenAmount), false, true);

                    AppInfo.FinishedNavProcess();

                }
            }
            else if (_listingType == EmployeeListingType.Express)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new SignaturePage(_listingType, model?.Title, null, null, _chosenAmount), false, true);

                    AppInfo.FinishedNavProcess();

                }
            }
        }

        #region Scan

        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            // The listener is stopped before the alert call and started again after it.
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // GotoItem touches the UI, so the call is moved onto the main thread. Only the first
            // scanned entity is used.
            Device.BeginInvokeOnMainThread(() =>
            {
                GotoItem(e.Entities.First());
            });
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            // With several matches, no employee is picked; the view model refreshes the list from
            // the scan instead.
            ViewModel.RefreshFromBarCode(e);
        }

        #endregion

        protected override void OnAppearing()
        {
            // The list refresh starts every time the page appears, before the base handler runs
            // and before the scanner starts.
            _listView.BeginRefresh();
            base.OnAppearing();
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        protected void SkipAction()
        {
            GotoItem(null);
        }
    }
}
