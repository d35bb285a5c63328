/*
 * Builds the home search screen: a list of navigation cards, a toolbar scan button, and either an
 * iOS action sheet or an Android floating search button. Barcodes from the camera and from the
 * item scanner listener go to the same three handlers, chosen by whether zero, one or several
 * items match. With no match an alert is shown; one match opens its detail page; several matches
 * open a search results page. The scanner listener runs only between OnAppearing and
 * OnDisappearing. Each navigation is wrapped in an IsNavigationAvailable check and followed by
 * FinishedNavProcess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Cells;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class HomeSearchPage : BasePage
    {
        # region Private Members

        // Member Attributes
        private EFloatingButton _searchFab;
        /// <summary>
        /// Only created on Android; together with _searchFab it stays null on other platforms.
        /// </summary>
        private AbsoluteLayout _absoluteLayout;
        private EListView _listView;
        /// <summary>
        /// Raises NoResults, SingleItemScanned or ItemsScanned, which InitBindings wires to the
        /// same handlers the camera path uses.
        /// </summary>
        private readonly ItemScannerListener _scannerListener;
        private readonly IItemSearchCustomizer _customizer;

        // Private Getters
        private HomeSearchViewModel ViewModel => BindingContext as HomeSearchViewModel;
        #endregion

        #region Constructor

        public HomeSearchPage(IItemSearchCustomizer customizer = null)
        {
            // Both readonly fields are set before InitBase runs, so anything it triggers can
            // already use them.
            _scannerListener = new ItemScannerListener();
            _customizer = customizer;

            InitBase();
        }
        #endregion Constructor

        #region BasePage Overrides

        public override void Init()
        {
            BindingContext = new HomeSearchViewModel();
        }

        protected override void InitVisual()
        {
            BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;

            // iOS has no floating button, so this extra toolbar item opens an action sheet
            // offering scan or search instead.
            if (Device.RuntimePlatform == "iOS")
                AddToolbarItem("", "MoreIcon.png", true, ShowActionSheet, "MoreToolbarIcon");

            AddToolbarItem("", AppInfo.Material.Icons.ScanFab, true, DoCameraScan, "BarcodeScanIcon");

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(typeof(IconCardViewCell)),
                SeparatorVisibility = SeparatorVisibility.None,
            };

            if (Device.RuntimePlatform == "Android")
            {
                _absoluteLayout = new AbsoluteLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                _searchFab = new EFloatingButton
                {
                    ImageName = AppInfo.Material.Icons.SearchFab,
                    Opacity = 1.0,
                    HasShadow = true,
                    Clicked = (sender, args) => OpenSearchPage()
                };

                EStackLayout stackLayout = new EStackLayout
                {
                    VerticalOptions = LayoutOptions.Start,
                    Children = { _listView }
                };

                AbsoluteLayout.SetLayoutFlags(stackLayout, AbsoluteLayoutFlags.All);
                // With AbsoluteLayoutFlags.All, bounds (0,0,1,1) mean the list stack fills the
                // whole layout.
                AbsoluteLayout.SetLayoutBounds(stackLayout, new Rectangle(0, 0, 1, 1));
                _absoluteLayout.Children.Add(stackLayout);

                AbsoluteLayout.SetLayoutFlags(_searchFab, AbsoluteLayoutFlags.PositionProportional);
                // Proportional position (1,1) pins the auto-sized button to the bottom-right
                // corner, drawn over the list because it is added second.
                AbsoluteLayout.SetLayoutBounds(_searchFab,
                    new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                _absoluteLayout.Children.Add(_searchFab);

                Content = _absoluteLayout;
            }
            else
            {
                Content = new EStackLayout
                {
                    Children = { _listView }
                };
            }
        }

        async void DoCameraScan()
        {
            // If the permission request leaves CameraState false, the tap does nothing more.
            await ViewModel.GetMarshMallowCameraPermisison();

            if (ViewModel.CameraState)
            {
                await ScanWithCamera();
            }
        }

        async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            // The single camera barcode is wrapped in a list because GetScannedItems takes several
            // search terms.
            var searchTerms = new List<string>
            {
                e.Barcode
            };

            var items = await ViewModel.GetScannedItems(searchTerms, null, true);

            ItemsScannedEventArgs args = new ItemsScannedEventArgs(searchTerms, items, ScanType.Barcode);

            // For example, a barcode matching exactly one item opens its detail page directly,
            // while three matches open a results list.
            if (items.Count == 0)
                OnNoScanResults(this, new ScannedBarcodeEventArgs(e.Barcode));
            else if (items.Count == 1)
                OnScannedSingleItem(this, args);
            else
                OnScannedItems(this, args);
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Cards"));
            _listView.ItemSelected += (sender, args) =>
            {
                // Only card models navigate; the selection is then cleared so tapping the same
                // card again raises ItemSelected again.
                if ((sender as ListView)?.SelectedItem is IconCardViewCellModel item)
                    GotoItem(item);

                ((ListView)sender).SelectedItem = null;
            };

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;

            CameraScannedBarcode += OnCameraScannedBarcode;

            // The binding is skipped on platforms where the floating button was never created.
            if (_searchFab != null)
                _searchFab.SetBinding(Element.ClassIdProperty, new Binding("SearchFABClassId"));
        }

        // Local event handlers
        void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            // The listener is paused while the alert is raised and restarted afterwards.
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            // Navigation is posted to the main thread because this handler is also raised by the
            // scanner listener.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // On the camera path this handler runs only when exactly one item matched, so
                    // First has an element.
                    var scannedItem = e.Items.First();

                    var page = new ItemDetailPage(scannedItem.Id, scannedItem.ItemTypeName.ToItemType(), false, true, false, customizer: _customizer);

                    await NavigateTo(page, false);

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var page = new ItemSearchPage(AutoAdvanceSearchMode.Details, e.Items, _customizer);

                    await NavigateTo(page);

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        async void GotoItem(IconCardViewCellModel item)
        {
            // Cards are dispatched by their exact Title text; a card whose title matches no case
            // does nothing.
            switch (item.Title)
            {
                case "My Tools":
                    // My Tools opens without an internet check, unlike the three cards below.
                    if (AppInfo.IsNavigationAvailable())
                    {
                        ViewModel.LogAction(LogActionType.Clicked, "My Tools Listing Page");
                        await NavigateTo(new MyToolsListingPage(_customizer), false);
                        AppInfo.FinishedNavProcess();
                    }

                    break;

                case "Tools by Employee":
                    if (AppInfo.IsNavigationAvailable())
                    {
                        ViewModel.LogAction(LogActionType.Clicked, "Employee Listing Page");
                        // Offline, OnConnectionNotFound is called instead, and FinishedNavProcess
                        // still runs in both branches.
                        if (ViewModel.HasInternetConnection)
                        {
                            EmployeeListingPage employeePage = new EmployeeListingPage(false, _customizer);
                            await NavigateTo(employeePage, false);
                        }
                        else
                        {
                            OnConnectionNotFound();
                        }
                        AppInfo.FinishedNavProcess();
                    }

                    break;

                case "Items by Location":
                    if (AppInfo.IsNavigationAvailable())
                    {
                        ViewModel.LogAction(LogActionType.Clicked, "Location Listing Page");
                        if (ViewModel.HasInternetConnection)
                        {
                            LocationListingPage locationPage = new LocationListingPage(false, false, _customizer);
                            await NavigateTo(locationPage, false);
                        }
                        else
                        {
                            OnConnectionNotFound();
                        }
                        AppInfo.FinishedNavProcess();
                    }

                    break;

                case "Items by Category":
                    if (AppInfo.IsNavigationAvailable())
                    {
                        // The search flag is set before the connection check, so it stays true
                        // even offline until OnAppearing clears it.
                        AppInfo.SetIsFromSearch(true);
                        ViewModel.LogAction(LogActionType.Clicked, "Category Listing Page");
                        if (ViewModel.HasInternetConnection)
                        {
                            CategoryListingPage categoryPage = new CategoryListingPage(false, _customizer);
                            await NavigateTo(categoryPage, false);
                        }
                        else
                        {
                            OnConnectionNotFound();
                        }
                        AppInfo.FinishedNavProcess();
                    }

                    break;
            }
        }

        async void OpenSearchPage()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // The floating button on Android and the action sheet's Search option on iOS both
                // lead here.
                var page = new SuggestionResultPage(false, "", Guid.Empty, Guid.Empty, Guid.Empty, _customizer);

                await NavigateTo(page);

                AppInfo.FinishedNavProcess();
            }
        }

        async void ShowActionSheet()
        {
            List<string> items = new List<string>
            {
                "Scan Barcode", "Search"
            };
            // Cancel or any other answer matches no case and is ignored.
            var answer = await DisplayActionSheet(null, "Cancel", null, items.ToArray());
            switch (answer)
            {
                case "Scan Barcode":
                    DoCameraScan();
                    break;
                case "Search":
                    OpenSearchPage();
                    break;
            }
        }

        protected override void OnAppearing()
        {
            // The flag is cleared each time this page shows, undoing what the category card set.
            AppInfo.SetIsFromSearch(false);
            base.OnAppearing();

            // Started on every appearance and stopped on every disappearance, so scans only reach
            // this page while it is visible.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _scannerListener.Stop();
        }


        #endregion
    }
}
