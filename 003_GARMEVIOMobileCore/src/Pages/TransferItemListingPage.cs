/*
 * Builds a transfer ticket from items that the user types, scans with a hardware scanner, enters
 * through a keyboard wedge, or captures with the camera. Every code goes through SearchByCode and
 * the view model, then branches on the number of matches: no match shows an alert, one match goes
 * through the kit check into ProcessItem, and several matches open a search page to pick from.
 * Quantity and material items also need a confirmed From source, an owner choice and a quantity
 * before AddItem calls AddToTransferTicket, while unique items and kits are checked for
 * duplicates. The _scanBoxUsed and _shouldShowItemToast flags coordinate refocusing the entry and
 * the "added" toast with the view model's FinishedRefreshing event. The scanner listener runs only
 * while the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Pages.Transfer;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class TransferItemListingPage : BasePage
    {
        /// <summary>
        /// Destination name from the constructor. It is given to the view model in Init and passed
        /// again to AddToTransferTicket for every item added.
        /// </summary>
        private readonly string SelectedToName;
        private EntryClickableImageLayout _scanLayout;
        private EStackLayout _transferContentLayout;
        private EListView _transferTicketListView;
        private TransferItemListingViewModel ViewModel => BindingContext as TransferItemListingViewModel;
        /// <summary>
        /// Set when an item is added or a reinstate is queued. The FinishedRefreshing handler reads
        /// it, shows "Item Added" once, then clears it.
        /// </summary>
        private bool _shouldShowItemToast = false;
        /// <summary>
        /// True only after text is typed into the entry and submitted. Listener, wedge and camera
        /// scans leave it false, so FocusScanBox refocuses the entry only after typed input.
        /// </summary>
        private bool _scanBoxUsed;
        private AbsoluteLayout _absoluteLayout;
        private EFloatingButton _searchFab;
        private Button _submitButton;
        /// <summary>
        /// Created once here. OnAppearing starts it, OnDisappearing stops it, and OnNoScanResults
        /// stops and restarts it around its alert.
        /// </summary>
        private readonly ItemScannerListener _scannerListener;
        private GARMEVIO.Mobile.Core.Interfaces.IKeyboardService _keyboardService;


        public TransferItemListingPage(string toName, bool IsReinstate = false, ToolModel tool = null, ItemType itemType = ItemType.None, int quantity = 1)
        {
            SelectedToName = toName;
            _scannerListener = new ItemScannerListener();
            _scanBoxUsed = false;
            InitBase();

            // AddReinstate reads ViewModel, so BindingContext must already be set by Init when
            // this runs, or the call fails on a null view model.
            if (IsReinstate)
            {
                AddReinstate(tool, itemType, quantity);
            }
        }

        public override void Init()
        {
            // The view model receives the destination name and this page's Navigation. The
            // keyboard service is used later only when TransferImprovementsFlag is on.
            BindingContext = new TransferItemListingViewModel(SelectedToName, Navigation);
            _keyboardService = XLabs.Ioc.Resolver.Resolve<GARMEVIO.Mobile.Core.Interfaces.IKeyboardService>();
        }

        protected override void InitVisual()
        {
            AddToolbarItem("", "MoreIcon.png", true, ShowMoreActionSheet, "MoreToolbarIcon");

            _scanLayout = new EntryClickableImageLayout
            {
                AutomationId = "TransferItemListing_Item",
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = "Enter or Scan Items"
            };

            var entryStackLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge),
                Orientation = StackOrientation.Horizontal,
                Children = { _scanLayout }
            };

            var ticketLabel = new HeaderViewCell
            {
                Label = { Text = "Items" }
            }.View;
            ticketLabel.VerticalOptions = LayoutOptions.Start;

            // Rows use DeletableCardViewCell. InitBindings binds ItemsSource to ViewModel.Items
            // and HeightRequest to ListHeight.
            _transferTicketListView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(DeletableCardViewCell)),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                RowHeight = AppInfo.Material.Size.CellHeightMedium,
                Scrollable = true
            };

            _transferContentLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { entryStackLayout, ticketLabel, _transferTicketListView }
            };

            // The absolute layout stacks three layers: the content fills the whole area
            // (proportional bounds 0,0,1,1), the search button sits at the bottom-right (1,1), and
            // the optional Submit button sits at the bottom-centre (0.5,1), all sized
            // automatically.
            _absoluteLayout = new AbsoluteLayout()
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

            AbsoluteLayout.SetLayoutFlags(_transferContentLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_transferContentLayout, new Rectangle(0, 0, 1, 1));
            _absoluteLayout.Children.Add(_transferContentLayout);
            // With the flag on, this floating Submit button takes the place of the "Submit Ticket"
            // entry that ShowMoreActionSheet offers only when the flag is off.
            if (ViewModel.TransferImprovementsFlag)
            {
                _submitButton = new Button()
                {
                    Text = "Submit",
                    Opacity = 1,
                    BackgroundColor = Color.FromHex("#4C84FC"),
                    TextColor = Color.White,
                    Padding = new Thickness(20, 10, 20, 10),
                    Margin = new Thickness(0, 0, 0, 10),
                    FontSize = AppInfo.Material.Font.Medium
                };
                _submitButton.Clicked += (s, e) =>
                {
                    SubmitTransferTicket();
                };
                AbsoluteLayout.SetLayoutFlags(_submitButton, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(_submitButton, new Rectangle(0.5, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                _absoluteLayout.Children.Add(_submitButton);

                 // Lifts the button above the keyboard, with the change posted to the main thread.
                 // Tablets use a fixed bottom margin of 350. Phones use the keyboard height plus
                 // 10 on iOS and minus 15 elsewhere: a 300-point keyboard gives 310 on iOS and 285
                 // otherwise.
                 _keyboardService.KeyboardIsShown += (s, e) =>
                     Device.BeginInvokeOnMainThread(() =>
                     {
                         if (Device.Idiom == TargetIdiom.Tablet)
                         {
                             _submitButton.Margin = new Thickness(0, 0, 0, 350);
                         }
                         if (Device.Idiom == TargetIdiom.Phone)
                         {
                             var height = _keyboardService.GetkeyboardHeight();

                             _submitButton.Margin = ( Device.RuntimePlatform == "iOS") ? new Thickness(0, 0, 0, height + 10) : new Thickness(0, 0, 0, height - 15);
                         }
                     });
                 // Puts back the resting bottom margin of 10, the same value the button starts
                 // with.
                 _keyboardService.KeyboardIsHidden += (s, e) => Device.BeginInvokeOnMainThread(() => _submitButton.Margin = new Thickness(0, 0, 0, 10));
            }

            AbsoluteLayout.SetLayoutFlags(_searchFab,
                                          AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(_searchFab,
                                           new Rectangle(1, 1,
                                                         AbsoluteLayout.AutoSize,
                                                         AbsoluteLayout.AutoSize));

            _absoluteLayout.Children.Add(_searchFab);
            Content = new EStackLayout
            {
                Children = { _absoluteLayout },
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
        }

        protected override void InitBindings()
        {
            // The view model's request and any toolbar press both go through SubmitTransferTicket,
            // so its From, To and item checks always run first.
            ViewModel.ShouldGotoConfirmationPage += (s, e) => SubmitTransferTicket();
            ToolbarItemPressed += (sender, args) => SubmitTransferTicket();
            // AddItem and AddReinstate set _shouldShowItemToast before calling
            // RefreshTransferItems. This handler shows the "added" toast only once the view model
            // reports that the refresh is done, then resets both flags.
            ViewModel.FinishedRefreshing += (s, e) =>
            {
                _scanBoxUsed = false;
                if(_shouldShowItemToast)
                {
                ShowTransferTicketItemToast("Item Added to Transfer Ticket");
                _shouldShowItemToast = false;
                }
                FocusScanBox();
            };
            ViewModel.NegativeQuantity += (sender, args) =>
            {
                ShowAlert("This transaction will create a negative stock value.");
            };

            _transferTicketListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Items));
            _transferTicketListView.SetBinding(HeightRequestProperty, nameof(TransferItemListingViewModel.ListHeight));
            _transferTicketListView.ItemSelected += OnTransferItemSelected;

            // Listener results use the same handlers as SearchByCode: none, one, or many matches.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;

            // Typed input arrives through Completed. Wedge input comes through
            // KeyBoardWedgeDetected and does not set _scanBoxUsed, so it does not trigger a
            // refocus. The scan image starts the camera, whose result returns through
            // CameraScannedBarcode.
            _scanLayout.Entry.Completed += SearchByTextInput;
            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            _scanLayout.ClickableImage.Clicked += ScanWithCamera;

            CameraScannedBarcode += OnCameraScannedBarcode;
        }

        /// <summary>
        /// Passes PromptMeterReading to the view model for the reinstated tool, then refreshes.
        /// Setting the flag first lets the FinishedRefreshing handler show the toast.
        /// </summary>
        private void AddReinstate(ToolModel tool, ItemType itemType, int quantity)
        {
            ViewModel.GetFromReinstate(PromptMeterReading, tool, itemType, quantity);
            _shouldShowItemToast = true;
            ViewModel.RefreshTransferItems();
        }

        /// <summary>
        /// A one-shot timer on the main thread waits 500 ms. It then raises the Submit button (80
        /// on tablets, 50 on phones) so the button clears the 4-second toast, and shows the toast.
        /// After 5 seconds the margin goes back to 10 unless it is 200 or more, which keeps a
        /// keyboard lift. Example: a toast margin of 50 is reset to 10, while a tablet keyboard
        /// margin of 350 stays.
        /// </summary>
        async Task ShowTransferTicketItemToast(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    if (ViewModel.TransferImprovementsFlag)
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            _submitButton.Margin = new Thickness(0, 0, 0, 80);
                        }
                        if (Device.Idiom == TargetIdiom.Phone)
                        {
                            _submitButton.Margin = new Thickness(0, 0, 0, 50);
                        }

                    }
                    UserDialogs.Instance.Toast(new ToastConfig(message)
                    {
                        BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                        MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                        Duration = new TimeSpan(0, 0, 0, 4),
                        Action = new ToastAction()
                        {
                            Text = "Dismiss",
                            TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
                        }
                    });
                    // Returning false stops Device.StartTimer after its first tick, so the toast
                    // is shown only once.
                    return false;
                });
            });
            if (ViewModel.TransferImprovementsFlag)
            {
                await Task.Delay(5000);
                if(_submitButton.Margin.Bottom < 200)
                {
                    _submitButton.Margin = new Thickness(0, 0, 0, 10);
                }
            }
        }

        /// <summary>
        /// Clearing SelectedItem afterwards lets the same row be tapped again. That clearing raises
        /// ItemSelected once more with a null item, which the pattern match skips.
        /// </summary>
        async void OnTransferItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (((ListView)sender).SelectedItem is DeletableCardViewCellModel item)
            {
                ViewModel.LogAction(LogActionType.ItemSelect,
                                    $"Item: {item.Title} ID: {item.Id}");

                await ShowItemActionSheet(item);
            }

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// The checks run in a fixed order. A missing From is reported before a missing To, and
        /// both are reported before an empty list. For example, an empty ticket with no From shows
        /// only the From error.
        /// </summary>
        public void SubmitTransferTicket()
        {
            if (ViewModel.Items.Any() && ViewModel.SelectedFromId != Guid.Empty && ViewModel.SelectedToId != Guid.Empty)
            {
                GotoConfirmationPage();
            }
            else if (ViewModel.SelectedFromId == Guid.Empty)
            {
                DisplayAlert("Error", "The ticket must have a 'From' entity set.", "OK");
            }
            else if (ViewModel.SelectedToId == Guid.Empty)
            {
                DisplayAlert("Error", "The Transfer ticket must have a 'To' entity set.", "OK");
            }
            else
            {
                DisplayAlert("Error", "The Transfer ticket must contain at least 1 item to be submitted.", "OK");
            }
        }

        /// <summary>
        /// The listener is stopped before the alert and restarted afterwards. The scan box is
        /// refocused only if the search came from typed text.
        /// </summary>
        void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ViewModel.Log($"No items found for '{e.Barcode}'.",
                          LogActionType.Open);

            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            FocusScanBox();
            _scannerListener.Start();
        }

        /// <summary>
        /// Only quantity and material items need a From source; all other types go straight to
        /// AddItem. The From id and the explicit flag are read before posting to the main thread.
        /// Because BeginInvokeOnMainThread does not wait, this Task can complete before the posted
        /// work runs.
        /// </summary>
        async Task ProcessItem(Guid itemId, ItemType itemType, string itemNumber = null, string description = null)
        {
            Guid? transferTicketFromId = ViewModel.GetTransferTicketFrom();
            bool hasExplicitFrom = ViewModel.GetTransferTicketHasExplicitFrom();
            if (itemType == ItemType.QuantityItem ||
                itemType == ItemType.MaterialItem)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // An implicit From must be confirmed. Answering Yes makes it explicit for the
                    // rest of the ticket.
                    if (transferTicketFromId != null && !hasExplicitFrom)
                    {
                        bool response = await ConfirmImplicitFrom();
                        if (response)
                        {
                            hasExplicitFrom = true;
                            ViewModel.SetTransferTicketHasExplicitFrom(hasExplicitFrom);
                        }
                    }

                    // Reached when there is no From, or when the user answered No. Example: a From
                    // is set, it is not explicit, and the user taps No, so the assignment page
                    // opens to pick a source.
                    if (transferTicketFromId == null || !hasExplicitFrom)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            var page = new QuantityAssignmentSelectPage(itemId, itemType, false);
                            await Navigation.PushAsync(page);

                            // The choice becomes the new From, with "Employee" mapped to "E" and
                            // any other location type to "L". The owner check then runs against
                            // the chosen id.
                            page.SelectedAssignment += async (sender2, a) =>
                            {
                                await ViewModel.UpdateFrom(a.Id, a.Name, a.LocationType == "Employee" ? "E" : "L", true);
                                await CheckForMultipleOwners(itemType, a.Id, itemId, itemNumber, description);
                            };
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        // A confirmed or explicit From already exists, so owners are checked
                        // against SelectedFromId.
                        await CheckForMultipleOwners(itemType, ViewModel.SelectedFromId, itemId, itemNumber, description);
                    }
                });
            }
            else
            {
                await AddItem(itemId, itemType);
            }
        }

        async Task<bool> ConfirmImplicitFrom()
        {
            // Returns true for "Yes" and false for "No".
            return await DisplayAlert("Confirm FROM location?", $"Is this item coming from {ViewModel.GetTransferTicketFromName()}", "Yes", "No");
        }

        /// <summary>
        /// This handler is reached only with exactly one match, so First() is that item. Its
        /// ItemTypeName string is converted with ToItemType before the kit check.
        /// </summary>
        async void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            _scanLayout.Entry.Text = string.Empty;

            var firstItem = e.Items.First();
            var itemType = firstItem.ItemTypeName.ToItemType();
            var itemId = firstItem.Id;

            await kitAssociation(itemId, itemType);
        }

        /// <summary>
        /// Looks up the tool on the main thread. If the item has a ParentKitNumber, the user
        /// chooses: "Maintain Association" processes the parent kit as a Kit, "Break from kit"
        /// processes the item alone, and Cancel adds nothing. Non-kit items pass their number and
        /// model description on for the quantity prompt.
        /// </summary>
        async Task kitAssociation(Guid itemId, ItemType itemType)
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                var tool = await ViewModel.getToolbyItemId(itemId, itemType);
                if (!tool.ParentKitNumber.IsNullOrEmpty())
                {
                    string action = await DisplayActionSheet(
                    "This item is in kit. Would you like to remove from the kit or transfer the entire kit", "Cancel", null,
                    "Maintain Association", "Break from kit");
                    if(action == "Maintain Association")
                    {
                        // ParentKitId is cast from a nullable value and is only read when
                        // ParentKitNumber is non-empty.
                        await ProcessItem((Guid)tool.ParentKitId, ItemType.Kit);
                    }
                    else if(action == "Break from kit")
                    {
                        await ProcessItem(itemId, itemType);
                    }
                    return;
                }
                await ProcessItem(itemId, itemType, tool.Number, tool.ModelDescription);
            });
        }

        /// <summary>
        /// A null or empty owner list adds the item with no InvKeyHash, and exactly one owner
        /// supplies its hash. Two or more owners open QuantityOwnershipSelectPage, whose selection
        /// provides both the hash and the quantity.
        /// </summary>
        async Task CheckForMultipleOwners(ItemType itemType, Guid fromId, Guid itemId, string itemNumber = null, string description = null)
        {
            var items = await ViewModel.GetOwners(fromId, itemId);
            if (items == null || items.Count() <= 1)
            {
                var invKeyHash = items != null && items.Count() == 1 ? items[0].InvKeyHash : null;
                await AddItem(itemId, itemType, invKeyHash, itemNumber: itemNumber, description: description);
            }
            else
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var page = new QuantityOwnershipSelectPage(itemId, fromId, "Transfer Ticket");
                    await Navigation.PushAsync(page);
                    page.SelectedQuantityOwnership += async (sender2, a) =>
                    {
                        // Passing ChosenQuantity makes AddItem skip its own quantity prompt.
                        await AddItem(itemId, itemType, a.InvKeyHash, a.ChosenQuantity, itemNumber, description);
                    };
                    AppInfo.FinishedNavProcess();
                }
            }
        }

        /// <summary>
        /// The quantity defaults to 1. Quantity and material items with no preset quantity get a
        /// prompt ranging from 0 to AppInfo.MaximumQuantity, starting at 1; cancelling the prompt
        /// adds nothing. For example, a unique item is added with quantity 1 and no prompt.
        /// </summary>
        async Task AddItem(Guid itemId, ItemType itemType, string invKeyHash = null, int? chosenQuantity = null, string itemNumber = null, string description = null)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                int itemQuantity = chosenQuantity ?? 1;
                if (chosenQuantity == null)
                {
                    if (itemType == ItemType.QuantityItem ||
                        itemType == ItemType.MaterialItem)
                    {
                        var response = await QuantityPromptHelper.GetQuantity(this, 1, 0, AppInfo.MaximumQuantity, null, itemNumber, description);
                        if (response.OkPressed)
                        {
                            itemQuantity = response.Value;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Unique items and kits can appear on the ticket only once. A repeat shows
                // "Already Added" and clears the flag so that no "Added" toast follows.
                if (itemType == ItemType.UniqueItem ||
                    itemType == ItemType.Kit)
                {
                    if (ViewModel.UniqueItemExistsOnTransferTicket(itemId))
                    {
                        ShowTransferTicketItemToast("Item Has Already Been Added");
                        _shouldShowItemToast = false;
                        return;
                    }
                }


                // The view model receives the page's prompt callbacks so it can ask about
                // certifications, meter readings, do-not-transfer and reinstating while it adds
                // the item.
                var itemAdded = await ViewModel.AddToTransferTicket(itemId,
                                              itemType,
                                              itemQuantity,
                                              PromptIgnoreCertificationIssues,
                                              PromptMeterReading,
                                              PromptIgnoreDoNotTransfer,
                                              invKeyHash,
                                              PromptReinstate,
                                              SelectedToName);
                // Any result other than true leaves the flags unchanged. The list is refreshed
                // either way.
                if (itemAdded is true)
                {
                    _scanBoxUsed = false;
                    _shouldShowItemToast = true;
                }
                
                ViewModel.RefreshTransferItems();
            });
        }

        /// <summary>
        /// Opens TransferItemSearchPage with every match. When that page closes with at least one
        /// choice, this page pops the modal page and sends only the first pick through the kit
        /// check, with IsBusy set for the duration. A close with no choices does nothing here.
        /// </summary>
        void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            ViewModel.Log("Multiple Items Found",
                          LogActionType.Open);

            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;
                var transferSearch = new TransferItemSearchPage(false,
                                                            e.Items);
                if (AppInfo.IsNavigationAvailable())
                {
                    transferSearch.CloseText = "Close";
                    await NavigateTo(transferSearch,
                                     true,
                                     true);
                    transferSearch.Closed += (s, items) =>
                    {
                        if (items.Count > 0)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                IsBusy = true;
                                await Navigation.PopModalAsync();                                  
                                TransferItemChoice picked =  items[0];
                                await kitAssociation(picked.ItemId, picked.ItemType);
                                IsBusy = false;
                            });
                        }
                    };

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        /// <summary>
        /// Camera scans search with fromCamera true and log only after the search call returns.
        /// </summary>
        async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
            ViewModel.Log("Barcode Scanned", LogActionType.Open);
        }

        /// <summary>
        /// Wraps the single code in a list for the view model and builds the event arguments once.
        /// It then calls the none, single or multiple handler directly, with this page as the
        /// sender.
        /// </summary>
        async Task SearchByCode(string code, bool fromCamera = false)
        {
            var searchTerms = new List<string>
                {
                    code
                };

            var scannedItems = await ViewModel.GetScannedItems(searchTerms, fromCamera: fromCamera);
            var ev = new ItemsScannedEventArgs(searchTerms, scannedItems);
            if (scannedItems.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else
            {
                if (scannedItems.Count == 1)
                {
                    OnScannedSingleItem(this, ev);
                }
                else
                {
                    OnScannedItems(this, ev);
                }
            }
        }

        /// <summary>
        /// Blank or whitespace-only text is ignored. Setting _scanBoxUsed first lets a later
        /// FocusScanBox return focus to the entry, and the entry is cleared after the search.
        /// </summary>
        async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                _scanLayout.Entry.Text = string.Empty;
            }
        }

        async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        /// <summary>
        /// Offers "View Details" and "Remove Item", with "Change Quantity" placed between them for
        /// quantity and material items. A new quantity starts from the item's current value, or 1
        /// if it has none. Removal asks for confirmation first.
        /// </summary>
        async Task ShowItemActionSheet(DeletableCardViewCellModel item)
        {
            var options = new List<string>
            {
                "View Details",
                "Remove Item"
            };

            if (item.Type == ItemType.QuantityItem ||
                item.Type == ItemType.MaterialItem)
            {
                options.Insert(1, "Change Quantity");
            }

            var action = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            switch (action)
            {
                case "View Details":
                    await NavigateTo(new ItemDetailPage(item.Id, item.Type, false), false, true);
                    break;

                case "Change Quantity":
                    var response =
                        await QuantityPromptHelper.GetQuantity(this,
                                                               item.QuantityValue ?? 1,
                                                               0,
                                                               AppInfo.MaximumQuantity);
                    if (!response.OkPressed)
                    {
                        break;
                    }
                    ViewModel.UpdateItemQuantity(response.Value, item.Id);
                    break;

                case "Remove Item":
                    if (await DisplayAlert("Remove Item?", "This will remove the item from the Transfer Ticket", "Yes", "Cancel"))
                    {
                        ViewModel.DeleteItemAndroid(item);
                    }
                    break;
            }
        }

        /// <summary>
        /// When the flag is on, the menu leaves out "Submit Ticket" because the floating button
        /// takes its place. "Search" is added only on iOS. Cancel or any unmatched action does
        /// nothing.
        /// </summary>
        async void ShowMoreActionSheet()
        {
            var options = new List<string>();
            if (ViewModel.TransferImprovementsFlag)
            {
                options.AddRange(new List<string> { "Discard this Ticket" });
            }
            else
            {
                options.AddRange(new List<string> { "Submit Ticket", "Discard this Ticket" });
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                options.Add("Search");
            }

            var action = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            switch (action)
            {
                case "Submit Ticket":
                    SubmitTransferTicket();
                    break;

                case "Discard this Ticket":
                    CancelTicket();
                    break;

                case "Search":
                    OpenSearchPage();
                    break;
            }
        }

        /// <summary>
        /// Like the other page pushes here, this one is wrapped in the
        /// AppInfo.IsNavigationAvailable check and followed by AppInfo.FinishedNavProcess.
        /// </summary>
        async void GotoConfirmationPage()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await NavigateTo(new TransferConfirmPage(false, false), false, true);
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Focuses the entry only after typed input, then clears the flag so the focus happens
        /// once.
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
        /// The list is refreshed on every appearance, including a return from the selection and
        /// confirmation pages. After that the entry may be refocused and the scanner listener
        /// starts.
        /// </summary>
        protected override void OnAppearing()
        {
            ViewModel.RefreshTransferItems();
            base.OnAppearing();
            FocusScanBox();
            _scannerListener.Start();
        }

        async void CancelTicket()
        {
            if (await DisplayAlert("Discard this ticket?", "This will permantly discard all your work and this ticket.", "Discard", "Cancel"))
            {
                // The ticket is cleared with removeFrom set to false before the page is popped.
                ViewModel.Clear(removeFrom: false);
                await Navigation.PopAsync();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        async void OpenSearchPage()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Opens the search page for tools with empty ids and no filter values.
                var suggestionPage = new SuggestionResultPage(false, "", Guid.Empty, Guid.Empty, Guid.Empty, null);
                suggestionPage.SetSuggestionType(SuggestionType.Tools);
                await NavigateTo(suggestionPage, true, true);
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
