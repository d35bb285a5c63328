/*
 * Lists employees and also reacts to barcode scans, running the scanner listener only while the
 * page is visible. A scan matching one employee opens that employee directly, several matches
 * refresh the list through the view model, and no match shows an alert. Selecting an employee
 * opens the ticket verification page in verify mode, otherwise a FilteredItemsListingPage limited
 * to positive quantities for that employee.
 */
using System;
using System.Linq;

using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Employee;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class EmployeeListingPage : BaseListingPage
    {
        private readonly bool _verifying;
        private readonly EntityScannerListener _scannerListener;
        private readonly IItemSearchCustomizer _customizer;

        private EmployeeListingViewModel ViewModel => BindingContext as EmployeeListingViewModel;

        public event EventHandler<SelectedEmployeeEventArgs> SelectedEmployeeItem;

        public EmployeeListingPage(bool verifying = false, IItemSearchCustomizer customizer = null)
        {
            _verifying = verifying;
            // Set to employee lookups with RaiseSingleScan on; its three events are wired in
            // InitBindings and it is started and stopped in OnAppearing and OnDisappearing.
            _scannerListener = new EntityScannerListener(false) { CurrentFilter = EntityFilterType.Employee, RaiseSingleScan = true, };
            _customizer = customizer;
            InitBase();
        }

        public override void Init()
        {
            // IsVerify comes from the constructor flag and decides the branch GotoItem takes.
            BindingContext = new EmployeeListingViewModel(false) {IsVerify = _verifying};
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (ViewModel.IsVerify)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new VerifyTicketContentPage(model.Id, true), false);
                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(
                        new FilteredItemsListingPage(
                            filterType: EntityType.Employee,
                            id: model.Id,
                            onlyPositiveQuantities: true,
                            customizer: _customizer),
                        animated: false);

                    AppInfo.FinishedNavProcess();
                }
            }
        }

        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            // The listener is stopped around the alert call and started again right after it
            // returns.
            _scannerListener.Stop();
            ShowAlert($"No employees found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // Only the first entity is used, and navigation is queued onto the main thread.
            Device.BeginInvokeOnMainThread(() => GotoItem(e.Entities.First()));
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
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
