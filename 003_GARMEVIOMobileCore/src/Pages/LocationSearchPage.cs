/*
 * Lists locations, filtered by a segment picker or a barcode scan, and either opens a count page
 * or returns the chosen location to the caller. The picker and EntityScannerListener share the
 * view model's current filter, so a scan looks up the same type the list shows. Several scan
 * matches refresh the list, one match is handled as a tap, and none shows an alert. GotoItem has
 * two paths: count mode pushes CountInventoryContentPage, and otherwise it raises ItemSelected and
 * pops this page.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class LocationSearchPage : BaseListingPage
    {
        /// <summary>
        /// Raised in non-count mode with the tapped or scanned location, before this page is
        /// popped.
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        private readonly bool _isCount;
        private readonly bool _transferrableOnly;
        private readonly bool _isStockLocationOnly;
        private Controls.Segment.ESegmentControl _typePicker;
        private readonly EntityScannerListener _scannerListener;

        public LocationSearchPage(bool isCount = false, bool transferrableOnly = false, bool isStockLocationOnly = false) : base()
        {
            _isCount = isCount;
            _transferrableOnly = transferrableOnly;
            _isStockLocationOnly = isStockLocationOnly;
            _scannerListener = new EntityScannerListener(_transferrableOnly);
            // A scan with exactly one match raises SingleEntityScanned, which this page treats
            // like a tap.
            _scannerListener.RaiseSingleScan = true;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new LocationSearchViewModel(_isCount, _transferrableOnly, _isStockLocationOnly);

            _typePicker = new Controls.Segment.ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand
            };

            // Stock-location-only mode shows a single segment and sets the filter on both the view
            // model and the listener. It then resets the list with REQUEST_LIMIT at once, as the
            // picker never changes.
            if (_isStockLocationOnly)
            {
                _typePicker.AddSegment(EntityFilterType.StockLocation.ToEnumText(), true);
                
                ViewModel.CurrentFilter = EntityFilterType.StockLocation;
                _scannerListener.CurrentFilter = EntityFilterType.StockLocation;
                ViewModel.Reset(REQUEST_LIMIT);
            }
            else
            {
                // Segments are added in Filters order, because the picker's selected index is used
                // as an index into ViewModel.Filters.
                foreach (var f in ViewModel.Filters)
                    _typePicker.AddSegment(f.ToEnumText(), true);
            }

            SpecialView = new EStackLayout
            {
                Children = { _typePicker }
            };
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                // For example, picking the second segment sets Filters[1]. The list and the
                // scanner both switch to it, and the list is reloaded from the start.
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                _scannerListener.CurrentFilter = ViewModel.CurrentFilter;
                ViewModel.Reset(REQUEST_LIMIT);
            };

            // Syncs the listener with the view model's starting filter before any segment is
            // picked.
            _scannerListener.CurrentFilter = ViewModel.CurrentFilter;
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
        }

        private LocationSearchViewModel ViewModel => BindingContext as LocationSearchViewModel;

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (_isCount)
            {
                // When navigation is busy in count mode, the tap is ignored.
                if (AppInfo.IsNavigationAvailable())
                {
                	// Pushes the count page, then calls RemovePages for the LocationSearchPage
                	// type before releasing navigation.
                	await NavigateTo(new CountInventoryContentPage(model.Id, model.IsStockpoint, true), false, true);
                    
                    RemovePages(false, typeof(LocationSearchPage));
                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                if (!AppInfo.IsNavigationAvailable())
                    return;

                ItemSelected?.Invoke(this, new ItemSelectedEventArgs {Name = model.Title, Id = model.Id, Value = model.Value});

                // The page pops itself the same way it was shown, modal or pushed.
                if (IsModal)
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();

                AppInfo.FinishedNavProcess();
            }
        }

        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            // The listener is stopped while the alert is raised and started again afterwards.
            _scannerListener.Stop();
            ShowAlert($"No locations found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            // Scanner events are moved to the main thread before navigating. The first entity is
            // used, which for a single-entity event is the only one.
            Device.BeginInvokeOnMainThread(() => { GotoItem(e.Entities.First()); });
        }

        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            // Several matches replace the list with the scanned results instead of navigating.
            ViewModel.RefreshFromBarCode(e);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Listens for scans only while visible, matching the stop in OnDisappearing.
            _scannerListener.Start();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }
    }
}
