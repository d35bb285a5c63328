/*
 * Lists locations under a segmented type picker and opens a location when it is tapped or scanned.
 * The verifying and counting flags are copied into the view model, and GotoItem uses them to pick
 * the target page: both set opens a count inventory page, only verifying opens a verify ticket
 * page, and otherwise a filtered item listing opens. An optional customizer may change the
 * starting filter. Every filter change updates the view model and the scanner listener, then
 * resets the list with 25. The scanner listener runs only while the page is on screen.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.Controls;
using static GARMEVIO.Mobile.Core.AppInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.Controls.Segment;
using Rg.Plugins.Popup.Services;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class LocationListingPage : BaseListingPage
    {
        ESegmentControl _typePicker;

        readonly bool _verifying;
        readonly bool _counting;

        readonly EntityScannerListener _scannerListener;

        readonly IItemSearchCustomizer _customizer;

        LocationListingViewModel ViewModel => BindingContext as LocationListingViewModel;

        public LocationListingPage(bool verifying = false, bool counting = false, IItemSearchCustomizer customizer = null)
        {
            _verifying = verifying;
            _counting = counting;

            // RaiseSingleScan is enabled so that a single match is reported through
            // SingleEntityScanned, which OnScannedSingleEntity handles.
            _scannerListener = new EntityScannerListener(false)
            {
                RaiseSingleScan = true
            };

            // When no customizer is given, the starting filter is left unchanged and null is
            // passed on to FilteredItemsListingPage.
            _customizer = customizer;

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new LocationListingViewModel
            {
                IsVerify = _verifying,
                IsCount = _counting
            };

            _typePicker = new ESegmentControl
            {
                OffTintColor = Material.Colour.SecondaryDark,
                TintColor = Material.Colour.Brand,
            };

            // Segments are added in the same order as ViewModel.Filters, so the index delivered by
            // SelectedSegmentChanged can be used directly as Filters[e].
            foreach (var item in ViewModel.Filters)
            {
                _typePicker.AddSegment(item.ToEntityEnumText(), true);
            }

            if (_customizer != null)
            {
                var currentFilter = ViewModel.CurrentFilter;
                // The customizer receives the picker and the current filter and returns the filter
                // to use. The view model, the listener and the list are touched only when that
                // filter differs, which avoids a needless reset.
                var newCurrentFilter = _customizer.FilterLocationListingTypes(_typePicker, currentFilter);
                if (newCurrentFilter != currentFilter)
                {
                    ViewModel.CurrentFilter = newCurrentFilter;
                    _scannerListener.CurrentFilter = ViewModel.CurrentFilter;
                    ViewModel.Reset(25);
                }
            }

            SpecialView = new EStackLayout
            {
                Children = { _typePicker }
            };
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
            // Initial sync of the listener's filter; the picker handler below only updates it when
            // the selection changes.
            _scannerListener.CurrentFilter = ViewModel.CurrentFilter;
            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                _scannerListener.CurrentFilter = ViewModel.CurrentFilter;
                ViewModel.Reset(25);
            };
        }

        /// <summary>
        /// The flag combination chooses the destination, and each branch checks
        /// IsNavigationAvailable before navigating and calls FinishedNavProcess after the awaited
        /// navigation.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (ViewModel.IsVerify && ViewModel.IsCount)
            {
                if (IsNavigationAvailable())
                {
                    await NavigateTo(new CountInventoryContentPage(model.Id, model.IsStockpoint, true), false, true);
                    FinishedNavProcess();
                }
            }
            else if (ViewModel.IsVerify)
            {
                if (IsNavigationAvailable())
                {
                    await NavigateTo(new VerifyTicketContentPage(model.Id, true), false, true);
                    FinishedNavProcess();
                }
            }
            else
            {
                if (IsNavigationAvailable())
                {
                    // The third argument is true when the tapped location is not a stockpoint.
                    await NavigateTo(new FilteredItemsListingPage(EntityType.Location, model.Id, !model.IsStockpoint, customizer: _customizer), false, true);
                    FinishedNavProcess();
                }
            }
        }

        /// <summary>
        /// The listener is stopped while the alert is shown and started again afterwards.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No locations found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // Navigation from a scan is moved onto the main thread, and only the first scanned
            // entity is opened.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                this.GotoItem(e.Entities.First());
                return;
            });
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            // When several entities match, the list is refreshed from the scan instead of
            // navigating.
            ViewModel.RefreshFromBarCode(e);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Start here pairs with Stop in OnDisappearing, so scans only reach the page while it
            // is visible.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }
    }
}
