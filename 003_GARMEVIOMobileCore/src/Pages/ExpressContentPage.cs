/*
 * Builds the express check-in or check-out screen: a scan/entry box and an item list, plus a
 * filter segment bar on check-in only, backed by an ExpressContentViewModel created in Init. Codes
 * come from the hardware scanner listener, from typed or keyboard-wedge entry, or from the camera.
 * Both the listener and SearchByCode route results by match count: no match shows an alert, one
 * match goes through quantity prompts before being added, and several open a
 * TransferItemSearchPage to pick from. The scanner listener and the static item-info events are
 * attached only between OnAppearing and OnDisappearing. A confirm-page flag decides whether coming
 * back reloads the list or only recounts checked items.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using ListView = Xamarin.Forms.ListView;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ExpressContentPage : BasePage
    {
        #region variables

        /// <summary>
        /// Chosen at construction; selects check-in versus check-out in the view model, whether the
        /// segment bar is shown, which row model type a tap handles, and which static item-info
        /// event is used.
        /// </summary>
        private readonly bool _isExpressCheckIn;

        private ESegmentControl _typePicker;
        private EntryClickableImageLayout _scanLayout;
        private EListView _listView;

        /// <summary>
        /// Set when a search starts from typed entry; FocusScanBox consumes it, so focus returns to
        /// the box only after a typed search, not after hardware, wedge or camera scans.
        /// </summary>
        private bool _scanBoxUsed;
        /// <summary>
        /// Set after pushing the confirm page and cleared on the next OnAppearing, which then only
        /// recounts checked items instead of reloading the whole list.
        /// </summary>
        private bool _navigatedToConfirmPage;

        /// <summary>
        /// Started in OnAppearing and stopped in OnDisappearing, and also stopped around alerts and
        /// quantity prompts so no scan is handled while one is open.
        /// </summary>
        private readonly ItemScannerListener _scannerListener;

        private EFloatingButton _searchFab;
        private AbsoluteLayout _absoluteLayout;

        #endregion

        /// <summary>
        /// Null if BindingContext is not an ExpressContentViewModel; everything below assumes Init
        /// has already set it.
        /// </summary>
        private ExpressContentViewModel ViewModel => BindingContext as ExpressContentViewModel;

        public ExpressContentPage(bool isExpressCheckIn)
        {
            _isExpressCheckIn = isExpressCheckIn;
            _scannerListener = new ItemScannerListener();
            _scanBoxUsed = false;
            InitBase();
        }

        #region setup

        public override void Init()
        {
            BindingContext = new ExpressContentViewModel(_isExpressCheckIn);
        }

        protected override void InitVisual()
        {
            // Only iOS gets the cart toolbar item leading to the confirmation page.
            if (Device.RuntimePlatform == Device.iOS)
            {
                AddToolbarItem("", "CartIcon.png", true, GotoConfirmationPage, "InfoToolbarIcon");
            }

            _typePicker = new ESegmentControl {OffTintColor = AppInfo.Material.Colour.SecondaryDark, TintColor = AppInfo.Material.Colour.Brand};
            // Adds every filter but the last as a segment: with four filters, indexes 0 to 2
            // become segments and the fourth never appears in the bar. This reads ViewModel, so
            // Init must have set the binding context first.
            for (int i = 0; i < ViewModel.Filters.Count - 1; i++)
            {
                _typePicker.AddSegment(ViewModel.Filters[i]);
            }

            _scanLayout = new EntryClickableImageLayout
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = "Enter or Scan Items"
            };

         _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new ExpressTemplateSelector(),
                HasUnevenRows = true
            };

            var mainStack = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, 0),
                Spacing = 20,
                Children =
                {
                    _scanLayout,
                    _listView
                }
            };

            // The filter bar sits above the scan box on check-in only; on check-out it is built
            // and its event wired, but it is never added to the page.
            if (_isExpressCheckIn)
            {
                mainStack.Children.Insert(0, _typePicker);
            }

            _absoluteLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            _searchFab = new EFloatingButton()
            {
                ImageName = AppInfo.Material.Icons.SearchFab,
                Opacity = 1,
                HasShadow = true,
                Clicked = (sender, args) => OpenSearchPage()
            };

            // The main stack fills the whole absolute layout, and the search button sits at
            // proportional position (1, 1) at its own size, floating over the bottom-right corner
            // of the list.
            AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainStack, new Rectangle(0, 0, 1, 1));
            _absoluteLayout.Children.Add(mainStack);
            AbsoluteLayout.SetLayoutFlags(_searchFab, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(_searchFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            _absoluteLayout.Children.Add(_searchFab);

            Content = _absoluteLayout;
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");

            ToolbarItemPressed += (sender, args) => GotoConfirmationPage();
            // Tapping a row toggles it; check-in rows must be CheckableCardViewCellModel and
            // check-out rows DeletableCardViewCellModel, and other row types are ignored. Clearing
            // SelectedItem afterwards lets the same row be tapped again; the re-raised event with
            // a null selection matches neither pattern and does nothing.
            _listView.ItemSelected += (sender, args) =>
            {
                if (_isExpressCheckIn)
                {
                    if (((ListView)sender).SelectedItem is CheckableCardViewCellModel item)
                    {
                        ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {item.Title} ID: {item.Id}");
                        ViewModel.AddRemoveCheckedItem(item);
                    }
                }
                else
                {
                    if (((ListView)sender).SelectedItem is DeletableCardViewCellModel item)
                    {
                        ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {item.Title} ID: {item.Id}");
                        ViewModel.AddRemoveCheckedOutItem(item);
                    }
                }

                ((ListView)sender).SelectedItem = null;
            };
            // Every segment sets the filter; index 0 also sets all items' checked status to false
            // and index 1 sets it to true (e == 1), while higher indexes only filter.
            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                // Set the filter
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                if (e == 0 || e == 1) // Checking All or Uncheck All
                {
                    ViewModel.SetAllItemsCheckedStatus(e == 1);
                }
            };

            // Lets the view model move the segment bar itself.
            ViewModel.SelectedSegmentShouldChange += (s, e) =>
            {
                _typePicker.SelectedSegment = e;
            };
            ViewModel.FinishedRefreshing += (s, e) => FocusScanBox();
            ViewModel.ExpressInSubmitted += (sender, args) =>
            {
                ShowToast("Your Express Check-In has been submitted", "Success", 5);
                // After submission the navigation stack is reset to the express options page,
                // inside the same IsNavigationAvailable/FinishedNavProcess pair used around
                // navigation throughout this page.
                if (AppInfo.IsNavigationAvailable())
                {
                    // Go to opening page before ticket submitted
                    ResetNavigationStack(new ExpressCheckInOutOptionItem());
                    AppInfo.FinishedNavProcess();
                }
            };
            ViewModel.ExpressInTicketFailed += (sender, args) => ShowAlert("Express Check-In request Failed", "Please try again");

            // The hardware listener raises its own result events; the entry's Completed,
            // keyboard-wedge detection and the camera result all go through SearchByCode instead.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;

            _scanLayout.Entry.Completed += SearchByTextInput;
            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            _scanLayout.ClickableImage.Clicked += ScanWithCamera;
            CameraScannedBarcode += OnCameraScannedBarcode;
        }

        private async void OnCheckInItemInfoClicked(object s, CheckableCardViewCellModel e)
        {
            // The row is taken from the sender rather than from the event argument.
            CheckableCardViewCellModel current = (CheckableCardViewCellModel)s;
            await ShowItemActionSheetCheckIn(current);
        }

        private async void OnCheckOutItemInfoClicked(object s, DeletableCardViewCellModel e)
        {
            DeletableCardViewCellModel current = (DeletableCardViewCellModel)s;
            await ShowItemActionSheet(current);
        }

        /// <summary>
        /// The listener is stopped while the alert is up; then the scan box is refocused if a typed
        /// search led here, and the listener is restarted.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            FocusScanBox();
            _scannerListener.Start();
        }

        /// <summary>
        /// Clears the entry, converts the scanned items to transfer choices and hands them to
        /// CheckForQuantityAndAdd, which may prompt for quantities before adding.
        /// </summary>
        private void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            // Scanner events can come in off the UI thread, and the entry, the quantity prompts and
            // list updates must run on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;
                List<TransferItemChoice> convertedItems = ViewModel.GetTransferItemChoices(e.Items);
                await CheckForQuantityAndAdd(convertedItems);
            });
        }

        /// <summary>
        /// Several matches open a TransferItemSearchPage preloaded with them. The Closed handler is
        /// attached after the push, and on close the chosen items are added with IsBusy set, unless
        /// CancelAddItem reports the add as cancelled.
        /// </summary>
        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;
                TransferItemSearchPage transferSearch = new TransferItemSearchPage(false, e.Items)
                {
                    CloseText = "Done"
                };

                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(transferSearch);
                    transferSearch.Closed += async (s, items) =>
                    {
                        if (!await CancelAddItem(items))
                        {
                            ViewModel.IsBusy = true;
                            await ViewModel.AddItemsToExpressList(items, PromptIgnoreCertificationIssues);
                            ViewModel.IsBusy = false;
                        }
                    };
                    AppInfo.FinishedNavProcess();
                }
            });
        }

        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// Searches one code and dispatches by match count just as the hardware listener does: 0
        /// calls OnNoScanResults with the code, 1 calls OnScannedSingleItem, 2 or more call
        /// OnScannedItems. Only camera codes are looked up as barcodes.
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {
            List<string> searchTerms = new List<string>()
            {
                code
            };
            List<ScannedItemModel> convertedItems =
                await ViewModel.GetScannedItems(searchTerms, isSearchByBarcode: fromCamera);
            var args = new ItemsScannedEventArgs(searchTerms, convertedItems);

            if (convertedItems.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else if (convertedItems.Count == 1)
            {
                OnScannedSingleItem(this, args);
            }
            else
            {
                OnScannedItems(this, args);
            }
        }

        private async void SearchByTextInput(object sender, EventArgs args)
        {
            // Blank or whitespace-only text is ignored; otherwise the box is marked as used so
            // FocusScanBox can return focus to it, and the text is cleared after the search.
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                _scanLayout.Entry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Stops the listener so no scan is handled while quantity prompts are open. It asks for a
        /// quantity for each non-unique item, drops those whose prompt was cancelled, adds the rest
        /// and restarts the listener. Unique items are added without a prompt.
        /// </summary>
        private async Task CheckForQuantityAndAdd(List<TransferItemChoice> items)
        {
            _scannerListener.Stop();

            var qtyItemsToRemove = new List<Guid>();
            var nonUniqueItems = items.Where(i =>
                !i.IsUniqueItem);

            foreach (var item in nonUniqueItems)
            {
                int existingQty = GetQuantityPromptValue(item);

                QuantityPromptResult res = await QuantityPromptHelper.GetQuantity(this, existingQty);
                if (res.OkPressed)
                {
                    item.Quantity = res.Value;
                }
                else
                {
                    qtyItemsToRemove.Add(item.ItemId);
                }
            }

            // Removal is by ItemId, so a cancelled prompt drops every choice sharing that id, not
            // only the one prompted.
            items.RemoveAll(i => qtyItemsToRemove.Contains(i.ItemId));

            ViewModel.IsBusy = true;
            await ViewModel.AddItemsToExpressList(items, PromptIgnoreCertificationIssues);
            ViewModel.IsBusy = false;
            _scannerListener.Start();
        }

        /// <summary>
        /// Initial value for the quantity prompt. On check-in it comes from the existing check-in
        /// entry: a null QuantityValue gives 1, a 0 falls back to ExpectedQuantity (or 1 if that is
        /// null), and an item not yet listed gives 1. For example, QuantityValue 0 with
        /// ExpectedQuantity 5 offers 5. On check-out the choice's own Quantity is offered.
        /// </summary>
        private int GetQuantityPromptValue(TransferItemChoice item)
        {
            int existingQty;

            if (ViewModel.IsExpressCheckIn)
            {
                var checkInItem = ViewModel.GetCheckInItem(item.ItemId);
                if (checkInItem != null)
                {
                    existingQty = checkInItem.QuantityValue ?? 1;
                    if (existingQty == 0)
                    {
                        existingQty = checkInItem.ExpectedQuantity ?? 1;
                    }
                }
                else
                {
                    existingQty = 1;
                }
            }
            else
            {
                existingQty = item.Quantity;
            }

            return existingQty;
        }

        /// <summary>
        /// Text detected as keyboard-wedge input is searched directly, without marking the scan box
        /// as used.
        /// </summary>
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        #endregion

        #region modals

        /// <summary>
        /// Options depend on the row: quantity and material items get Change Quantity inserted at
        /// index 1, giving View Details, Change Quantity, Remove Item, and iOS appends Search. The
        /// chosen text is matched against the same literals, so Cancel or dismissing the sheet
        /// falls through every case.
        /// </summary>
        private async Task ShowItemActionSheet(DeletableCardViewCellModel item)
        {
            List<string> options = new List<string>
            {
                "View Details",
                "Remove Item"
            };

            if (item.Type == ItemType.QuantityItem || item.Type == ItemType.MaterialItem)
            {
                options.Insert(1, "Change Quantity");
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                options.Add("Search");
            }

            string res = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            switch (res)
            {
                case "View Details":
                    await NavigateTo(new ItemDetailPage(item.Id, item.Type, false, false), false);
                    break;
                case "Change Quantity":
                    // The prompt starts at the row's current quantity, or at 1 if it has none.
                    QuantityPromptResult resQty =
                        await QuantityPromptHelper.GetQuantity(this, item.QuantityValue ?? 1);
                    if (resQty.OkPressed)
                    {
                        ViewModel.UpdateQuantity(item, resQty.Value);
                    }

                    break;
                case "Remove Item":
                    // Removal needs a second confirmation before the view model deletes the row.
                    if (await DisplayAlert("Remove Item?", "This will remove the item from the Transfer Ticket", "Yes", "Cancel"))
                    {
                        ViewModel.DeleteItemAndroid(item);
                    }
                    break;
                case "Search":
                    OpenSearchPage();
                    break;
            }
        }

        /// <summary>
        /// Same sheet as ShowItemActionSheet, but for check-in rows; only the removal call differs.
        /// </summary>
        private async Task ShowItemActionSheetCheckIn(CheckableCardViewCellModel item)
        {
            List<string> options = new List<string>
            {
                "View Details",
                "Remove Item"
            };

            if (item.Type == ItemType.QuantityItem || item.Type == ItemType.MaterialItem)
            {
                options.Insert(1, "Change Quantity");
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                options.Add("Search");
            }

            string res = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            switch (res)
            {
                case "View Details":
                    await NavigateTo(new ItemDetailPage(item.Id, item.Type, false, false), false);
                    break;
                case "Change Quantity":
                    QuantityPromptResult resQty =
                        await QuantityPromptHelper.GetQuantity(this, item.QuantityValue ?? 1);
                    if (resQty.OkPressed)
                    {
                        ViewModel.UpdateQuantity(item, resQty.Value);
                    }

                    break;
                case "Remove Item":
                    if (await DisplayAlert("Remove Item?", "This will remove the item from the Transfer Ticket", "Yes", "Cancel"))
                    {
                        ViewModel.DeleteItemAndroidCheckIn(item);
                    }
                    break;
                case "Search":
                    OpenSearchPage();
                    break;
            }
        }
        #endregion

        #region navigation

        /// <summary>
        /// Confirmation needs at least one item to transfer; otherwise an error alert is shown and
        /// nothing is pushed. The flag is set after the push so the next OnAppearing only recounts
        /// items.
        /// </summary>
        private async void GotoConfirmationPage()
        {
            if (ViewModel.AnyItemsToTransfer())
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new TransferConfirmPage(true, _isExpressCheckIn), false);
                    _navigatedToConfirmPage = true;
                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                await DisplayAlert("Error", "The Express Check ticket must contain at least 1 item to be submitted.",
                    "OK");
            }
        }

        /// <summary>
        /// One-shot: focuses the entry only after a typed search and then clears the flag, so later
        /// refreshes leave focus alone.
        /// </summary>
        public void FocusScanBox()
        {
            if (_scanBoxUsed)
            {
                _scanLayout.FocusEntry();
                _scanBoxUsed = false;
            }
        }

        /// <summary>
        /// The full reload runs on every appearance except the one right after the confirm page,
        /// and the flag is cleared either way.
        /// </summary>
        protected override void OnAppearing()
        {
            if (!_navigatedToConfirmPage)
            {
                ViewModel.RefreshExpressItems();
            }
            else
            {
                // Refresh the item count if we navigated to the confirm page
                ViewModel.RefreshCheckedItemCount();
            }

            _navigatedToConfirmPage = false;

            base.OnAppearing();

            _scannerListener.Start();

            // These handlers go on static events, so the page listens only while it is shown.
            if (_isExpressCheckIn)
                CheckableCardViewCellModel.ItemInfoClicked += OnCheckInItemInfoClicked;
            else
                DeletableCardViewCellModel.ItemInfoClicked += OnCheckOutItemInfoClicked;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Both static handlers are removed whatever the mode; removing a handler that was
            // never added has no effect.
            _scannerListener.Stop();
            CheckableCardViewCellModel.ItemInfoClicked -= OnCheckInItemInfoClicked;
            DeletableCardViewCellModel.ItemInfoClicked -= OnCheckOutItemInfoClicked;
        }

        /// <summary>
        /// Opens the tool suggestion search in express mode for the current check-in or check-out
        /// type.
        /// </summary>
        private async void OpenSearchPage()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var searchPage = new SuggestionResultPage(_isExpressCheckIn, "Express");
                searchPage.SetSuggestionType(SuggestionType.Tools);
                await NavigateTo(searchPage);
                AppInfo.FinishedNavProcess();
            }
        }

        #endregion
    }
}
