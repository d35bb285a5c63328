/*
 * Runs the inventory count screen for one count ticket: it lists the ticket's items, filters and
 * sorts them, and records counts from scans or taps. Hardware scans, keyboard-wedge input, typed
 * entries and camera barcodes all end up in OnScannedItems, either directly or through
 * SearchByCode. OnScannedItems sends a kit to its contents, sends a single item to quantity
 * prompts, and sends several matches to a picker page. Both lead to AddTicketItems or
 * AddTicketKitItems, which hand the items to the view model. The scanner listener runs only while
 * the page is shown and pauses during no-results alerts and quantity prompts. Flags shared across
 * handlers track ticket creation, page visibility, search debouncing and when the scan box should
 * take focus again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using TechnologySolutions.Rfid;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared;
using Xamarin.Forms;
using CheckBox = Xamarin.Forms.CheckBox;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CountInventoryContentPage : BasePage
    {
        /// <summary>
        /// Identifier passed to the view model, to the scanner listener and to GetTicket; if a
        /// ticket exists for it, its count location is read from that ticket.
        /// </summary>
        private readonly Guid _id;
        private GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl _statusPicker;
        private GARMEVIO.Mobile.Core.Controls.EListView _listView;
        private GARMEVIO.Mobile.Core.Controls.ESearchBar _searchBar;
        private GARMEVIO.Mobile.Core.Controls.EntryClickableImageLayout _scanLayout;
        /// <summary>
        /// Set only by a typed-entry search; FocusScanBox refocuses the entry just once for each
        /// such search, then clears the flag.
        /// </summary>
        private bool _scanBoxUsed;
        private readonly bool _createTicket;
        private readonly string _number;
        private readonly string _assignedTo;
        /// <summary>
        /// Debounce counter shared by the search-bar handlers; see WaitForFurtherInput and the
        /// search button handler.
        /// </summary>
        private int _numberOfRunningInputs;
        /// <summary>
        /// Lets the first Appearing of a page that creates its own ticket skip the listener start
        /// and refresh, since SetupTicket does that work.
        /// </summary>
        private bool _firstAppearCreating = true;
        private bool _isStockpoint = false;
        /// <summary>
        /// Stays null until a ticket is loaded or created; a scanned kit is expanded into its
        /// contents only when this has a value.
        /// </summary>
        private Guid? _countLocationId;
        private readonly GARMEVIO.Mobile.Core.Scanner.ItemScannerListener _scannerListener;

        public CountInventoryContentPage(Guid id, bool isStockPoint, bool createTicket = true, string number = null,
            string assignedTo = null)
        {
            _id = id;
            _createTicket = createTicket;
            _number = number;
            _assignedTo = assignedTo;
            _isStockpoint = isStockPoint;
            _scanBoxUsed = false;
            _scannerListener = new ItemScannerListener(_id, false);
            _scannerListener.RaiseSingleScan = false;
            InitBase();
            this.Appearing += OnPageAppearing;
        }

        /// <summary>
        /// Evaluates to null if the binding context has been replaced by some other type.
        /// </summary>
        private CountInventoryContentViewModel ViewModel { get => BindingContext as CountInventoryContentViewModel; }

        public override void Init()
        {
            this.BindingContext = new CountInventoryContentViewModel(_id, _createTicket, _isStockpoint, _number, _assignedTo);
        }

        protected override void InitVisual()
        {
            // The toolbar item opens the sort action sheet.
            AddToolbarItem("", "MoreIcon", true, ShowSortActions, "Sort Toolbar Item");

            _searchBar = new ESearchBar { ClassId = "SearchBar" };

            // On Android the search bar is collapsed and hidden, but its handlers are still wired
            // in InitBindings.
            if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
            {
                _searchBar.HeightRequest = 0;
                _searchBar.IsVisible = false;
            }

            _statusPicker = new ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand
            };

            // Segment index 0 shows counted items and index 1 hides them; the
            // SelectedSegmentChanged handler maps index 1 to FilterHideCounted.
            _statusPicker.AddSegment("Show Counted");
            _statusPicker.AddSegment("Hide Counted");

            _searchBar.Placeholder = "Search Count Ticket";

            _scanLayout = new EntryClickableImageLayout
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = AppInfo.IsDeviceScanningAvailable ? "Enter or Scan Items" : "Enter Data"
            };

            var boxLayout = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, AppInfo.Material.Size.PaddingLarge),
                Orientation = StackOrientation.Horizontal,
                Children = {_scanLayout}
            };

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new CountTemplateSelector(),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true
            };

            var searchLayout = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, 0),
                Children =
                {
                    _searchBar,
                    _statusPicker,
                    boxLayout,
                    _listView
                }
            };

            Content = searchLayout;
        }

        protected override void InitBindings()
        {
            _searchBar.SetBinding(SearchBar.PlaceholderProperty, "SearchBarPlaceholder");
            _searchBar.SetBinding(SearchBar.TextProperty, "SearchBarText");

            // When a ticket already exists for the id, its count location is kept for the kit
            // checks and the ticket is given to the view model.
            var ticket = ViewModel.GetTicket(_id);
            if (ticket != null)
            {
                _countLocationId = ticket.CountLocationId;
                ViewModel.Ticket = ticket;
            }

            // Each keystroke updates the view model text at once, but only the last keystroke in a
            // burst re-runs the search. For example, three keystrokes 100 ms apart push the
            // counter to 3; the first two waits end with 2 and 1 and return false, and the third
            // ends at 0 and searches.
            _searchBar.TextChanged += async (object sender, TextChangedEventArgs args) =>
            {
                ViewModel.SearchBarText = _searchBar.Text;
                if (await WaitForFurtherInput())
                {
                    ViewModel.SearchBarText = _searchBar.Text;
                    await ViewModel.SetListSearchTerm();
                }
            };

            _searchBar.SearchButtonPressed += async (object sender, EventArgs args) =>
            {
                // Setting -1 makes any pending debounced waits return false, so only this explicit
                // search runs. The next keystroke raises the counter back to 0, and its wait then
                // succeeds.
                _numberOfRunningInputs = -1;
                ViewModel.SearchBarText = _searchBar.Text;

                await ViewModel.SetListSearchTerm();
            };

            ViewModel.FinishedRefreshing += (s, e) =>
            {
                FocusScanBox();
            };

            _listView.SetBinding(
                ItemsView<Cell>.ItemsSourceProperty,
                new Binding(nameof(ViewModel.Items)));

            // A quantity item (expanded cell) opens the quantity prompt, and any other card is
            // passed to the view model as a unique item. Selection is cleared afterwards so the
            // same row can be tapped again.
            _listView.ItemSelected += async (sender, e) =>
            {
                if (((ListView)sender).SelectedItem is CardViewCellModel item)
                {
                    ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {item.Title}, ID: {item.Id}");
                    if (item is ExpandedCardViewCellModel)
                    {
                        await UpdateQuantityItem(item as ExpandedCardViewCellModel);
                    }
                    else
                    {
                        await ViewModel.UniqueItemOnTapped(item);
                    }
                }

                ((ListView)sender).SelectedItem = null;
            };

            // The refresh runs on the main thread, and the pull-to-refresh spinner is cleared only
            // after it completes.
            _listView.Refreshing += (sender, args) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await ViewModel.Refresh();
                    _listView.IsRefreshing = false;
                });
            };

            _statusPicker.SelectedSegmentChanged += (s, e) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ViewModel.FilterHideCounted = e == 1;
                    await ViewModel.Refresh();
                });
            };

            // SetupTicket is async void, so the bindings below are wired before the ticket exists.
            if (ViewModel.NewTicket)
            {
                SetupTicket();
            }

            ViewModel.ItemCounted += (s, e) =>
            {
                ShowToast(ViewModel.CountedToast, "Item Counted", 5);
            };

            ViewModel.ItemUncounted += (s, e) =>
            {
                ShowToast("Item has been successfully uncounted", "Item Uncounted", 5);
            };

            // Navigation runs only when AppInfo allows it, and each NavigateTo is followed by
            // FinishedNavProcess.
            ViewModel.UniqueItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(
                        new CountInventoryAuditPage(ViewModel.TicketId, e.Value, ItemType.UniqueItem, e.Id),
                        false, true);
                    AppInfo.FinishedNavProcess();
                }
            };

            ViewModel.QuantityItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(
                        new CountInventoryAuditPage(ViewModel.TicketId, e.Value, ItemType.QuantityItem, e.Id),
                        false, true);
                    AppInfo.FinishedNavProcess();
                }
            };

            // Every input source is wired here: listener results, entry completion, keyboard-wedge
            // detection, the camera icon and camera results.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.ItemsScanned += OnScannedItems;
            _scanLayout.Entry.Completed += SearchByTextInput;
            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            _scanLayout.ClickableImage.Clicked += ScanWithCamera;
            CameraScannedBarcode += OnCameraScannedBarcode;
        }

        /// <summary>
        /// The listener is stopped while the alert is raised and started again afterwards.
        /// SearchByCode also calls this for typed and camera input that matched nothing.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            FocusScanBox();
            _scannerListener.Start();
        }

        /// <summary>
        /// Work is queued on the main thread, so FocusScanBox at the end runs before the queued
        /// routing finishes.
        /// </summary>
        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // RFID results and single matches are handled in place; several barcode matches go
                // to a picker page instead.
                if (e.ScanType == ScanType.Rfid || e.Items.Count() == 1)
                {
                    var scannedItem = e.Items.FirstOrDefault();
                    // A kit is expanded only when the count location is known; otherwise it goes
                    // through the normal quantity path like any other item.
                    if (scannedItem != null && scannedItem.ItemTypeName == "Kit" && _countLocationId.HasValue)
                    {
                        var choices = await AddKitContents(scannedItem.Id, _countLocationId.Value);
                        if (choices != null && choices.Count() > 0)
                        {
                            await AddTicketKitItems(choices);

                        }
                    }
                    else
                    {
                        List<TransferItemChoice> items = ViewModel.GetTransferItemChoices(e.Items);
                        await CheckForQuantityAndAdd(items);
                    }
                }
                else
                {
                    // show list
                    var page = new TransferItemSearchPage(false, e.Items, "Qty: ");

                    if (AppInfo.IsNavigationAvailable())
                    {
                        page.CloseText = "Done";

                        await NavigateTo(page, true, true);

                        // The Closed handler is attached after NavigateTo has been awaited. When
                        // one kit is picked and the location is known, it is expanded; every other
                        // selection is added as returned.
                        page.Closed += (s, items) =>
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                if (items != null && items.Count() == 1)
                                {
                                    var firstItem = items.FirstOrDefault();
                                    if (firstItem != null && firstItem.ItemType == ItemType.Kit && _countLocationId.HasValue)
                                    {
                                        var choices = await AddKitContents(firstItem.ItemId, _countLocationId.Value);
                                        if (choices != null && choices.Count() > 0)
                                        {
                                            await AddTicketKitItems(choices);

                                        }
                                    }
                                    else
                                    {
                                        await AddTicketItems(items);
                                    }
                                }
                                else
                                {
                                    await AddTicketItems(items);
                                }
                            });
                        };

                        AppInfo.FinishedNavProcess();
                    }
                }
            });
            // This runs right after the routing is queued, not after the items have been added.
            FocusScanBox();
        }

        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// The ticket must exist before its count location is read and before the listener is keyed
        /// to its id. The listener starts here only if the page is still shown.
        /// </summary>
        private async void SetupTicket()
        {
            await ViewModel.CreateTicket();
            _countLocationId = ViewModel.GetTicket(ViewModel.TicketId)?.CountLocationId;
            _scannerListener.CountTicketId = ViewModel.TicketId;
            // Only a page still shown listens; a page left meanwhile starts it on its next appearance.
            if (_shown)
                _scannerListener.Start();
            ShowToast("Created Ticket #" + ViewModel.TicketNumber, "You can return to this ticket via Browse Tickets",
                5);
        }

        /// <summary>
        /// True between Appearing and OnDisappearing; SetupTicket reads it to decide whether to
        /// start the listener.
        /// </summary>
        private bool _shown;

        private void OnPageAppearing(object sender, EventArgs e)
        {
            _shown = true;
            // On the first appearance of a page that creates its ticket, this step is skipped
            // because SetupTicket is still creating the ticket. SetupTicket keys the scanner
            // listener to the ticket it made and starts it.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_createTicket && _firstAppearCreating)
                {
                    _firstAppearCreating = false;
                }
                else
                {
                    _scannerListener.Start();
                    await ViewModel.Refresh();

                    // After returning from a detail page, the list scrolls back to that item, and
                    // the id is cleared so the scroll happens only once.
                    if (ViewModel.LastDetailItemId != null)
                    {
                        ScrollToItem(ViewModel.LastDetailItemId.Value);
                        ViewModel.LastDetailItemId = null;
                    }
                }
            });
        }

        /// <summary>
        /// Keyboard-wedge text is searched like a barcode and does not set _scanBoxUsed.
        /// </summary>
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e, false);
        }

        /// <summary>
        /// Clearing _shown stops a pending SetupTicket from starting the listener after the page
        /// has been left.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _shown = false;
            _scannerListener.Stop();
        }

        /// <summary>
        /// Returns true only when no other call has started during this one's 500 ms delay. Once
        /// the counter is negative it is not decremented, so it can climb back to 0.
        /// </summary>
        private async Task<bool> WaitForFurtherInput()
        {
            _numberOfRunningInputs++;
            await Task.Delay(500);

            if (_numberOfRunningInputs > 0)
            {
                _numberOfRunningInputs--;
            }

            return (_numberOfRunningInputs == 0);
        }

        /// <summary>
        /// Detail must contain a colon; the text between its first and second colon is used as the
        /// item description in the prompt.
        /// </summary>
        private async Task UpdateQuantityItem(ExpandedCardViewCellModel model)
        {
            var itemDescription = model.Detail.Split(':')[1];

            var results = await QuantityPromptHelper.GetQuantity(this, 1, 0, AppInfo.MaximumQuantity, null,
                itemDescription, model.Title);

            if (results.OkPressed)
            {
                var quantity = results.Value;

                // Entering zero asks for confirmation and then marks the item counted at its
                // current counted quantity. If RightAmount is below 1 or cannot be parsed
                // (TryParse then yields 0), the quantity is first set to 0.
                if (quantity == 0)
                {
                    var message =
                        "Expected quantity = " + model.LeftAmount + "\nCounted quantity = " + model.RightAmount +
                        ".\n\n" +
                        "This will report " + model.RightAmount + " counted.";

                    var response = await DisplayAlert("Are you sure?", message, "OK", "Cancel");

                    if (response)
                    {
                        var countedQty = -1;
                        int.TryParse(model.RightAmount, out countedQty);
                        if (countedQty < 1)
                        {
                            await ViewModel.UpdateQuantityItemAndMarkItemCounted(0, model.Id, model.Value);
                        }
                        else
                        {
                            await ViewModel.MarkQuantityItemCounted(model.Value);
                        }

                        model.IsCounted = true;
                    }
                }
                else
                {
                    // A non-zero entry adds to the counted amount. For example, LeftAmount 10 and
                    // RightAmount 4 with 6 entered gives RightAmount 10, so IsCounted becomes true
                    // and the item is marked counted. Both amounts must parse as integers.
                    await ViewModel.UpdateQuantityItem(quantity, model);
                    var intLeftAmount = int.Parse(model.LeftAmount);
                    quantity = int.Parse(model.RightAmount) + quantity;
                    model.RightAmount = quantity.ToString();

                    model.IsCounted = quantity >= intLeftAmount;

                    if (model.IsCounted)
                    {
                        await ViewModel.MarkQuantityItemCounted(model.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A single code is looked up against the current ticket. No match raises the no-results
        /// path; any match is passed to OnScannedItems tagged as a Barcode scan, including camera
        /// results.
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {
            var searchTerms = new List<string> { code };

            var scannedItems =
                await ViewModel.GetScannedItems(searchTerms, ViewModel.TicketId, fromCamera, null);

            if (scannedItems.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else
            {
                var args = new ItemsScannedEventArgs(searchTerms, scannedItems, ScanType.Barcode);
                OnScannedItems(this, args);
            }
        }

        /// <summary>
        /// Blank entries are ignored. The entry is cleared only after the search has been awaited.
        /// </summary>
        private async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text, fromCamera: false);
                _scanLayout.Entry.Text = String.Empty;
            }
        }

        /// <summary>
        /// Cancelling or dismissing the sheet leaves CurrentSortingType unchanged, but
        /// SetListSorting still runs.
        /// </summary>
        private async void ShowSortActions()
        {
            var options = new List<string> { "Sort by Category", "Sort by Description", "Sort by Item Number" };

            var selected = await DisplayActionSheet(null, "Cancel", null, options.ToArray());
            if (selected == "Sort by Category")
            {
                ViewModel.CurrentSortingType = CountSortOptions.Category;
            }
            else if (selected == "Sort by Description")
            {
                ViewModel.CurrentSortingType = CountSortOptions.Description;
            }
            else if (selected == "Sort by Item Number")
            {
                ViewModel.CurrentSortingType = CountSortOptions.ItemNumber;
            }

            await ViewModel.SetListSorting();
        }

        /// <summary>
        /// Returns early when CancelAddItem reports true. Otherwise the add is queued on the main
        /// thread, so this returns before the items are added. A successful add clears the search
        /// text without re-running the search; a zero result clears it and re-runs it.
        /// </summary>
        private async Task AddTicketKitItems(List<GARMEVIO.Stock.Contracts.BrowserView> items)
        {
            if (await CancelAddItem(items))
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                ViewModel.IsBusy = true;
                var num = await ViewModel.AddTicketKitItems(items);
                if (num > 0)
                {
                    ShowToast(string.Format("{0} items counted.", num));
                    _searchBar.Text = "";
                    ViewModel.SearchBarText = _searchBar.Text;
                }
                else
                {
                    _searchBar.Text = "";
                    ViewModel.SearchBarText = _searchBar.Text;
                    await ViewModel.SetListSearchTerm();
                }

                ViewModel.IsBusy = false;
            });
        }

        /// <summary>
        /// Same flow as AddTicketKitItems, with PromptReinstate passed to the view model; both
        /// outcomes clear the search text and re-run the search.
        /// </summary>
        private async Task AddTicketItems(List<TransferItemChoice> items)
        {
            if (await CancelAddItem(items))
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                ViewModel.IsBusy = true;
                var num = await ViewModel.AddTicketItems(items, PromptReinstate);
                if (num > 0)
                {
                    ShowToast(string.Format("{0} items counted.", num));
                    _searchBar.Text = "";
                    ViewModel.SearchBarText = _searchBar.Text;
                    await ViewModel.SetListSearchTerm();
                }
                else
                {
                    _searchBar.Text = "";
                    ViewModel.SearchBarText = _searchBar.Text;
                    await ViewModel.SetListSearchTerm();
                }

                ViewModel.IsBusy = false;
            });
        }

        /// <summary>
        /// Returns the kit's contents only when every item in it is assigned to the ticket's count
        /// location. Empty contents give null, and one mismatch among, say, three items shows an
        /// alert and also gives null.
        /// </summary>
        public async Task<List<GARMEVIO.Stock.Contracts.BrowserView>> AddKitContents(Guid kitId, Guid ticketCountLocationId)
        {
            List<GARMEVIO.Stock.Contracts.BrowserView> choices = null;
            //user scanned a Kit, use the content items instead of the kit
            // make sure all items are assigned to the same Location or user
            var contents = await ViewModel.GetKitContents(kitId);
            if (contents != null && contents.Count() > 0)
            {
                if (contents.Where(i => i.assignedToId != ticketCountLocationId).Count() == 0)
                {
                    if (contents != null && contents.Count() > 0)
                    {
                        choices = contents;
                    }
                }
                else
                {
                    var error = "All items on a Count Ticket must be assigned to the same location or person.";
                    ShowAlert(error, "Same assignment required");
                }
            }

            return choices;
        }

        /// <summary>
        /// The listener stays stopped while the prompts run, so no scans arrive mid-prompt. Unique
        /// items skip the prompt; cancelling a prompt removes every entry with that ItemId. The
        /// listener restarts once AddTicketItems returns, which is when the add has been queued.
        /// </summary>
        private async Task CheckForQuantityAndAdd(List<TransferItemChoice> items)
        {
            _scannerListener.Stop();
            var qtyItemsToRemove = new List<Guid>();
            foreach (var item in items.Where(i => !i.IsUniqueItem))
            {
                var results = await QuantityPromptHelper.GetQuantity(this, 1, 0, AppInfo.MaximumQuantity);
                if (results.OkPressed)
                {
                    item.Quantity = results.Value;
                }
                else
                {
                    qtyItemsToRemove.Add(item.ItemId);
                }
            }

            items.RemoveAll(i => qtyItemsToRemove.Contains(i.ItemId));
            await AddTicketItems(items);
            _scannerListener.Start();
        }

        public void FocusScanBox()
        {
            if (_scanBoxUsed)
            {
                _scanLayout.FocusEntry();
                _scanBoxUsed = false;
            }
        }

        /// <summary>
        /// Does nothing if the item is no longer in the list, for example because it was filtered
        /// out.
        /// </summary>
        private void ScrollToItem(Guid itemId)
        {
            var item = ViewModel.Items.FirstOrDefault(i => i.Id == itemId);
            if (item != null)
            {
                _listView.ScrollTo(item, ScrollToPosition.Start, animated: false);
            }
        }
    }
}
