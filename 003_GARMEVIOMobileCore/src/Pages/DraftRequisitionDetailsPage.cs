/*
 * Shows and edits one draft requisition: a tappable header with the submit-to and requesting-for
 * values, and a list of items that can have their quantity changed or be removed. Items are added
 * by typing into the scan box, by keyboard-wedge input, through the scanner listener, with the
 * camera, or on Android through a category picker. Every code lookup goes through SearchByCode,
 * which adds a single match directly or opens a selection page when several match. The binding
 * context comes from the helper's view model, and the scanner listener runs only while the page is
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class DraftRequisitionDetailsPage : BasePage
    {
        private EListView _itemsListView;
        private EStackLayout _reqForInformationLayout;
        private EStackLayout _reqInformationLayout;
        private AbsoluteLayout _absoluteLayout;
        private EFloatingButton _addFab;
        private StackLayout _contentStackLayout;
        private Label _submitTo;
        private Label _requestFor;
        private readonly RequisitionsHelper _helper;

        private EntryClickableImageLayout _scanLayout;
        private readonly ModelItemScannerListener _scannerListener;
        private bool _scanBoxUsed;
        private bool _displayingAlert;

        /// <summary>
        /// Holds the models returned by the latest lookup; SearchByCode resets it to an empty list
        /// before awaiting, so it never shows an older search's results while a new one is pending.
        /// </summary>
        private List<ScannedItemModel> scannedItems = new List<ScannedItemModel>();

        /// <summary>
        /// The as-cast yields null when the binding context is anything else, so every ViewModel
        /// call below relies on Init having set the helper's view model.
        /// </summary>
        private DraftRequisitionViewModel ViewModel
        {
            get
            {
                return BindingContext as DraftRequisitionViewModel;
            }
        }

        public DraftRequisitionDetailsPage(RequisitionsHelper helper)
        {
            // _helper and the listener are assigned before InitBase because Init, InitVisual and
            // InitBindings all use them.
            _helper = helper;
            _scanBoxUsed = false;
            _scannerListener = new ModelItemScannerListener(false, true, true);
            InitBase();
        }

        public override void Init()
        {
            BindingContext = _helper.ViewModel;
        }

        protected override void InitVisual()
        {
            // Toolbar overflow icon; the helper builds and handles the action sheet, with this
            // page passed in as its host.
            AddToolbarItem("", "MoreIcon.png", true, async () => await _helper.ShowActionsActionSheet(this), "MoreToolbarIcon");

            _submitTo = new Label();
            _requestFor = new Label();
            // Two Auto rows by two Auto columns: bold captions in column 0 and the bound values in
            // column 1.
            var gridLayout = new Grid
            {
                Margin = new Thickness(8, 8, 8, 8),
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            gridLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            gridLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            gridLayout.Children.Add(new Label() { Text = "Submit To", FontAttributes = FontAttributes.Bold }, 0, 0);
            gridLayout.Children.Add(_submitTo, 1, 0);

            gridLayout.Children.Add(new Label() { Text = "Requesting For", FontAttributes = FontAttributes.Bold }, 0, 1);
            gridLayout.Children.Add(_requestFor, 1, 1);

            _reqForInformationLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Children =
                {
                    gridLayout
                }
            };

            var requestTapGesture = new TapGestureRecognizer();
            // A tap anywhere on the header block, not only on the labels, goes to the helper's
            // header navigation.
            requestTapGesture.Tapped += (s, e) => _helper.NavigateHeaderClick(this);
            _reqForInformationLayout.GestureRecognizers.Add(requestTapGesture);

            var itemHeader = new HeaderViewCell
            {
                Label = { Text = "Items" },
            }.View;

            // Rows use DeletableCardViewCell; HasUnevenRows lets cells grow past RowHeight.
            _itemsListView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(DeletableCardViewCell)),
                HasUnevenRows = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                RowHeight = AppInfo.Material.Size.CellHeightSchmedium
            };

            _scanLayout = new EntryClickableImageLayout
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = "Enter or Scan Items",
                Margin = new Thickness(0,0,0,10)
            };

            _reqInformationLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    itemHeader,
                    _scanLayout,
                    _itemsListView
                }
            };

            // Only Android gets the floating add button. On other platforms the page is a plain
            // stack with 10 units of bottom padding.
            if (Device.RuntimePlatform == Device.Android)
            {
                _absoluteLayout = new AbsoluteLayout()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                _addFab = new EFloatingButton()
                {
                    ImageName = AppInfo.Material.Icons.AddFab,
                    Opacity = 1,
                    ClassId = "FloatingButton",
                    Clicked = async (sender, args) =>
                    {
                        // Navigation runs only when AppInfo reports it available, and
                        // FinishedNavProcess is called only inside this branch, after the push has
                        // been awaited.
                        if (AppInfo.IsNavigationAvailable())
                        {
                            var catListing = new CategoryListingPage(true);
                            // The selection handler is attached before the category page is
                            // pushed. Whatever items it reports are added to the ticket.
                            catListing.RequestModelListSelectedItems += (s, a) =>
                            {
                                ViewModel.AddItemsToTicket(a.Items);
                            };
                            await NavigateTo(catListing, false, true);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                };

                var mainLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Padding = 0,
                    Children =
                    {
                        _reqForInformationLayout,
                        _reqInformationLayout
                    }
                };

                // The All flag with bounds (0,0,1,1) stretches the main content over the whole
                // absolute layout. PositionProportional with (1,1) and auto size pins the button
                // to the bottom-right corner above it.
                AbsoluteLayout.SetLayoutFlags(mainLayout, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(mainLayout, new Rectangle(0f, 0f, 1, 1));
                _absoluteLayout.Children.Add(mainLayout);
                AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(_addFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                _absoluteLayout.Children.Add(_addFab);
                Content = _absoluteLayout;
            }
            else
            {
                _contentStackLayout = new StackLayout
                {
                    Spacing = 0d,
                    Padding = new Thickness(0,0,0,10),
                    Children =
                    {
                        _reqForInformationLayout,
                        _reqInformationLayout,
                    }
                };
                Content = _contentStackLayout;
            }
        }

        protected override void InitBindings()
        {
            _submitTo.SetBinding(Label.TextProperty, "SubmitTo");
            _requestFor.SetBinding(Label.TextProperty, "RequestFor");

            _itemsListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "ItemList");

            // SelectedItem is cleared after each pick so the same row can be tapped again.
            // Clearing raises ItemSelected once more with a null item, which the null check skips.
            // ShowItemActionSheet is not awaited, so the clear happens while the sheet is still
            // open.
            _itemsListView.ItemSelected += async (sender, args) =>
            {
                var selectedItem = ((ListView)sender).SelectedItem as DeletableCardViewCellModel;
                if (selectedItem != null)
                {
                    ShowItemActionSheet(selectedItem);
                }
                ((ListView)sender).SelectedItem = null;
            };

            // The hardware listener raises the same three outcomes that SearchByCode dispatches
            // to, so both paths share one set of handlers.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;

            _scanLayout.Entry.Completed += SearchByTextInput;
            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            _scanLayout.ClickableImage.Clicked += ScanWithCameraLocal;
            CameraScannedBarcode += OnCameraScannedBarcode;
        }

        /// <summary>
        /// The prompt is pre-filled with the current quantity and uses a numeric keyboard. Cancel
        /// changes nothing. On OK the view model parses the text, and a false result shows the
        /// invalid-entry alert. IsBusy brackets only the update.
        /// </summary>
        private async Task ChangeItemQuantity(DeletableCardViewCellModel item)
        {
            var inputMessage = $"{item.Title}\n{item.Detail}\n\nEnter Quantity";
            var itemQuantityResult = await UserDialogs.Instance.PromptAsync(null, inputMessage, "OK", "Cancel", item.QuantityValue.ToString(), InputType.Number);
            if (itemQuantityResult.Ok)
            {
                IsBusy = true;
                if (!await ViewModel.TryUpdateItemQuantity(itemQuantityResult.Text, item.Id))
                {
                    await DisplayAlert("Invalid Entry", "Please enter a valid number.", "OK");
                }
                IsBusy = false;
            }
        }

        private async void ShowItemActionSheet(DeletableCardViewCellModel item)
        {
            // DisplayActionSheet returns the tapped button's text, so these labels must match the
            // case strings below exactly. Cancel or a dismissal matches no case and does nothing.
            var actions = new List<string>() { "Change Quantity", "Remove Item" };

            string selectionResult = await DisplayActionSheet(null, "Cancel", null, actions.ToArray());

            switch (selectionResult)
            {
                case "Remove Item":
                    ViewModel.DeleteItem(item);
                    break;

                case "Change Quantity":
                    await ChangeItemQuantity(item);
                    break;
            }
        }

        #region Scanning Logic
        /// <summary>
        /// Blank or whitespace-only input is ignored. The _scanBoxUsed flag marks a search as
        /// typed, so a no-result alert hands focus back to the box. The box is cleared only after
        /// the lookup finishes.
        /// </summary>
        private async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text, false);
                _scanLayout.Entry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Wedge input is searched as received and does not set _scanBoxUsed, so a failed wedge
        /// scan does not refocus the box.
        /// </summary>
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e, false);
        }

        /// <summary>
        /// The code is wrapped in a one-element list for the lookup, and the result count picks the
        /// path. For example, 0 matches shows the not-found alert, 1 is added straight to the
        /// ticket, and 3 open ModelItemResultPage to choose from. The event args are tagged Barcode
        /// even for typed codes.
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {
            var searchTerms = new List<string> { code };
            scannedItems = new List<ScannedItemModel>();
            var items = await ViewModel.GetScannedItems(searchTerms, fromCamera); //API Call
            scannedItems = items;
            var eventArgs = new ItemsScannedEventArgs(searchTerms, items, ScanType.Barcode);
            if (items.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else if (items.Count == 1)
            {
                OnScannedSingleItem(this, eventArgs);
            }
            else
            {
                OnScannedItems(this, eventArgs);
            }
        }

        /// <summary>
        /// The listener is stopped while the alert is shown and restarted after focus handling, so
        /// scans arriving meanwhile are not processed. Nothing happens while _displayingAlert is
        /// true.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            if (!_displayingAlert)
            {
                _scannerListener.Stop();
                ShowAlert("No items found for '" + e.Barcode + "'.", "Scan Results");
                FocusScanBox();
                _scannerListener.Start();
            }
        }

        private void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            if (!_displayingAlert)
            {
                // Work is posted to the main thread because it clears the Entry and changes the
                // bound item list.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    _scanLayout.Entry.Text = string.Empty;
                    ViewModel.AddModelsToTicket(e.Items);
                });
            }
        }

        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            if (!_displayingAlert)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    _scanLayout.Entry.Text = string.Empty;
                    // The selection page closes with "Done". Its Closed handler is attached after
                    // the push is awaited, and each close adds the one chosen model to the ticket.
                    var modelSelect = new ModelItemResultPage(e.Items);
                    if (AppInfo.IsNavigationAvailable())
                    {
                        modelSelect.CloseText = "Done";
                        await NavigateTo(modelSelect, true, true);
                        modelSelect.Closed += (s, item) =>
                        {
                            ViewModel.AddModelsToTicket(new List<ScannedItemModel> { item });
                        };
                        AppInfo.FinishedNavProcess();
                    }
                });
            }
        }

        /// <summary>
        /// Camera results take the same lookup path, with fromCamera set so the view model can tell
        /// the source.
        /// </summary>
        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// Refocuses only after a typed search and then clears the flag, so a later wedge or camera
        /// failure does not pull focus to the box.
        /// </summary>
        public void FocusScanBox()
        {
            if (_scanBoxUsed)
            {
                _scanLayout.FocusEntry();
                _scanBoxUsed = false;
            }
        }
        #endregion


        #region Lifecycle
        /// <summary>
        /// The listener starts each time the page appears and stops when it disappears, so hardware
        /// scans reach this page only while it is shown.
        /// </summary>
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
        #endregion

        #region Scanning
        /// <summary>
        /// The camera icon opens the scanner only when the view model reports that the camera can
        /// be used.
        /// </summary>
        protected async void ScanWithCameraLocal(object sender, EventArgs e)
        {
            if (await ViewModel.CanUseCamera())
            {
                await ScanWithCameraLocal();
            }
        }

        /// <summary>
        /// Resolves the scan page from the IoC container. The lock resets and then guards the
        /// shared result, so only the first barcode detected before the page pops is kept. Later
        /// detections stop scanning but leave the stored result alone. NotifyOnBarcodeScan runs
        /// when the scan page closes. Any exception is logged through the view model, and
        /// FinishedNavProcess still runs afterwards.
        /// </summary>
        protected async Task ScanWithCameraLocal()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                try
                {
                    IBarcodeScanPage barcodeScanPage = Resolver.Resolve<IBarcodeScanPage>();
                    lock (_barcodeScanResult)
                    {
                        _barcodeScanResult.ResultAlreadyFired = false;
                    }
                    barcodeScanPage.OnScanResult += (o, result) =>
                    {
                        barcodeScanPage.IsScanning = false;
                        lock (_barcodeScanResult)
                        {
                            if (!_barcodeScanResult.ResultAlreadyFired)
                            {
                                _barcodeScanResult.ResultAlreadyFired = true;
                                _barcodeScanResult.Result = result.Barcode;
                            }
                        }
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await barcodeScanPage.PopPageAsync(this);
                        });
                    };
                    barcodeScanPage.Closed += (s, e) =>
                    {
                        NotifyOnBarcodeScan();
                    };
                    await barcodeScanPage.PushPageAsync(this);
                }
                catch (Exception ex)
                {
                    ViewModel.LogError(ex);
                }
                AppInfo.FinishedNavProcess();
            }
        }
        #endregion


    }
}
