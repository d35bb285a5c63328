/*
 * Shows search suggestions and routes a tapped suggestion or a scanned barcode to the matching
 * detail or listing page. The express check-in context (page name, ticket, pick line and model
 * ids) and the customizer are passed through unchanged to item detail, filtered listing and item
 * search pages. The scanner listener runs only while the page is visible. A single scanned match
 * opens ItemDetailPage, several matches open ItemSearchPage, and no match shows an alert.
 * SetSuggestionType forwards to the view model, so it can only be used after Init has set the
 * binding context.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.Controls;
using static GARMEVIO.Mobile.Core.AppInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Pages.Tools;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class SuggestionResultPage : BaseListingPage
    {
        readonly ItemScannerListener _scannerListener;
        readonly bool _isExpressCheckIn;
        readonly string _pageName;
        readonly Guid _ticketId;
        readonly Guid _ToPickLineId;
        readonly Guid _modelId;
        readonly IItemSearchCustomizer _customizer;

        SuggestionViewModel ViewModel => BindingContext as SuggestionViewModel;

        /// <summary>
        /// Guid parameters default to new Guid() because optional parameters need a constant
        /// default; each value is stored and forwarded as given.
        /// </summary>
        public SuggestionResultPage(bool isExpressCheckIn = false, string pageName = "", Guid ticketId = new Guid(), Guid toPickLineId = new Guid(), Guid modelId = new Guid(),
            IItemSearchCustomizer customizer = null)
        {
            _scannerListener = new ItemScannerListener(default(Guid?), false, true, true, null);
            _isExpressCheckIn = isExpressCheckIn;
            _ticketId = ticketId;
            _pageName = pageName;
            _ToPickLineId = toPickLineId;
            _modelId = modelId;
            _customizer = customizer;

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new SuggestionViewModel(_customizer);
        }
        protected override void InitBindings()
        {
            base.InitBindings();

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;
        }

        /// <summary>
        /// The listener is paused while the alert is shown, then restarted so that scanning
        /// resumes.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        private void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            // Navigation runs on the main thread, and only the first scanned item is used; its
            // ItemTypeName is converted to the item type for the detail page.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (IsNavigationAvailable())
                {
                    var scannedItem = e.Items.First();

                    ItemDetailPage page = new ItemDetailPage(scannedItem.Id, scannedItem.ItemTypeName.ToItemType(), 
                        isExpressCheckIn: _isExpressCheckIn, pageName: _pageName, ticketId: _ticketId, toPickLineId: _ToPickLineId, modelId: _modelId, customizer: _customizer);

                    await NavigateTo(page, false, true);
                    FinishedNavProcess();
                }
            });
        }

        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            // When several items match, they are handed to an item search page in Details mode
            // instead of picking one.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (IsNavigationAvailable())
                {
                    ItemSearchPage page = new ItemSearchPage(AutoAdvanceSearchMode.Details, e.Items, customizer: _customizer);
                    await NavigateTo(page, true, true);
                    FinishedNavProcess();
                }
            });
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            // The suggestion's group text, with spaces removed, is parsed into an EntityType.
            // Enum.Parse throws if the text matches no member name.
            var e = (EntityType)Enum.Parse(typeof(EntityType), model.GroupedBy.RemoveSpaces());
            switch (e)
            {
                case GARMEVIO.Mobile.Core.DataModels.EntityType.Entity:
                    // For the Entity group, Value holds the entity kind's name. Only Employee and
                    // Location lead anywhere; any other value does nothing.
                    if (model.Value == EntityType.Employee.ToString() && IsNavigationAvailable())
                    {
                        await NavigateTo(new EmployeeDetailPage(model.Id), false, true);
                        FinishedNavProcess();
                    }

                    // This is a separate if rather than an else, but Value cannot equal both
                    // names, so at most one navigation happens.
                    if (model.Value == EntityType.Location.ToString() && IsNavigationAvailable())
                    {
                        await NavigateTo(new LocationDetailPage(model.Id), false, true);
                        FinishedNavProcess();
                    }

                    break;

                case GARMEVIO.Mobile.Core.DataModels.EntityType.Model:
                    if (IsNavigationAvailable())
                    {
                        await NavigateTo(new ModelDetailPage(model.Id), false, true);
                        FinishedNavProcess();
                    }

                    break;

                case GARMEVIO.Mobile.Core.DataModels.EntityType.ItemNumber:
                // Item numbers and barcodes share one route to item details, with the item type
                // taken from model.Value.
                case GARMEVIO.Mobile.Core.DataModels.EntityType.Barcode:
                    if (IsNavigationAvailable())
                    {
                        await NavigateTo(new ItemDetailPage(model.Id, model.Value.ToItemType(),  isExpressCheckIn: _isExpressCheckIn,
                            pageName: _pageName, ticketId: _ticketId, toPickLineId: _ToPickLineId, modelId: _modelId, customizer: _customizer), false, true);
                        FinishedNavProcess();
                    }
                    break;

                // Every other entity type opens a filtered item listing for the parsed type and
                // the suggestion's id, carrying the check-in context along.
                default:
                    if (IsNavigationAvailable())
                    {
                        await NavigateTo(new FilteredItemsListingPage(e, model.Id, isExpressCheckIn: _isExpressCheckIn, pageName: _pageName, ticketId: _ticketId,
                            toPickLineId: _ToPickLineId, modelId: _modelId, customizer: _customizer), false, true);
                        FinishedNavProcess();
                    }

                    break;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Start pairs with Stop in OnDisappearing, so scans only reach the page while it is on
            // screen.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        /// <summary>
        /// Reads ViewModel, so it must only be called once Init has set the binding context;
        /// otherwise ViewModel is null.
        /// </summary>
        public void SetSuggestionType(SuggestionType suggestionType)
        {
            ViewModel.SuggestionType = suggestionType;
        }
    }
}
