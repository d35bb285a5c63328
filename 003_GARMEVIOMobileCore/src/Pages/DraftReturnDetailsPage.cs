/*
 * Shows one draft return as an editable ticket: a header with the return-to and return-from
 * labels, a list of items, a scan entry and a submit button, all bound to the view model supplied
 * by the ReturnHelper. Items reach the ticket from typed or keyboard-wedge codes, the hardware
 * scanner listener, the camera scan page, or, on Android, a floating add button that opens a
 * category listing. Every code search goes through SearchByCode. It sends no match to an alert,
 * one match straight into the ticket, and several matches to a selection page whose Closed event
 * adds the chosen model. The submit button's enabled state follows ViewModel.CanSubmit and is
 * refreshed after adds and removals. Init must run before InitVisual, because InitVisual
 * subscribes to the keyboard service. InitVisual must run before InitBindings, because
 * InitBindings binds the controls that InitVisual creates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class DraftReturnDetailsPage : BasePage
    {
        #region UI ELEMENTS
        private EListView _itemsListView;
        private EStackLayout _reqForInformationLayout;
        private EStackLayout _reqInformationLayout;
        private AbsoluteLayout _absoluteLayout;
        private EFloatingButton _addFab;
        private StackLayout _contentStackLayout;
        Label _returnTo;
        Label _returnFrom;
        private Button _submitButton;
        private EntryClickableImageLayout _scanLayout;
        /// <summary>
        /// Supplies the view model in Init, and also the action sheet and the header navigation, so
        /// the page and the helper work on the same view model instance.
        /// </summary>
        private readonly ReturnHelper _helper;
        /// <summary>
        /// Trims leading zeros from scanned codes but keeps special characters. OnAppearing starts
        /// it and OnDisappearing stops it, and it is also paused while the no-results alert is
        /// shown.
        /// </summary>
        private readonly ModelItemScannerListener _scannerListener;
        /// <summary>
        /// Set only when the user completes text typed in the scan entry. FocusScanBox consumes it,
        /// so the entry regains focus after a failed lookup only for typed searches, not for
        /// hardware or camera scans.
        /// </summary>
        private bool _scanBoxUsed;
        /// <summary>
        /// While true, the single, multiple and no-result scan handlers drop their results.
        /// </summary>
        private bool _displayingAlert;
        /// <summary>
        /// Stops TriggerAction from subscribing to the view model events again each time the menu
        /// is opened.
        /// </summary>
        private bool _actionHandlersAttached;
        private IKeyboardService _keyboardService;
        #endregion
       
        /// <summary>
        /// The cast yields null when the binding context is not a DraftReturnViewModel. Every
        /// member below assumes Init has already set it.
        /// </summary>
        DraftReturnViewModel ViewModel => BindingContext as DraftReturnViewModel;
        /// <summary>
        /// Holds the most recent lookup result; each SearchByCode call replaces it.
        /// </summary>
        List<ScannedItemModel> scannedItems = new List<ScannedItemModel>();

        public DraftReturnDetailsPage(ReturnHelper helper)
        {
            _helper = helper;
            _scanBoxUsed = false;
            _scannerListener = new ModelItemScannerListener(removeSpecialCharacters: false, removeLeadingZeros: true, enableAccessToWHTXScanFeature: true);
            // _helper has to be assigned before Init runs, and the listener before InitBindings
            // subscribes to it.
            InitBase();
        }

        public override void Init()
        {
            // Taken from the helper so that the helper's actions and this page's bindings change
            // the same ticket.
            BindingContext = _helper.ViewModel;  
            // Resolved here because InitVisual subscribes to the keyboard shown and hidden events.
            _keyboardService = Resolver.Resolve<IKeyboardService>();
        }

        /// <summary>
        /// The handlers on the view model events are added once, so opening the menu again does
        /// not make one selection run OnScannedItems more than once.
        /// </summary>
        public async Task TriggerAction(Page page)
        {
            // The attachment is queued on the UI thread and not awaited, so the action sheet call
            // below does not wait for it.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The flag is set before subscribing, so once one attachment has happened, later
                // calls skip this block.
                if (AppInfo.IsNavigationAvailable() && !_actionHandlersAttached)
                {
                    _actionHandlersAttached = true;
                    // A model-number selection coming from the view model opens the same
                    // multi-result selection page that a code lookup with several matches opens.
                    ViewModel.ModelNumberSelected += (s, a) =>
                    {
                        OnScannedItems(s, a);
                    };
                    ViewModel.EnableDisableSubmitButton += (ss, ff) =>
                    {
                        EnableDisableSubmitButton();
                    };
                }
            });

            // An empty action kind here, while SubmitReturnTicket passes "Submit" to the same
            // helper method.
            await _helper.ShowActionsActionSheet(page,"");
        }

        protected override void InitVisual()
        {
            // The toolbar "more" icon opens the helper's action menu through TriggerAction.
            AddToolbarItem("", "MoreIcon.png", true, async () =>
            {
                await TriggerAction(this);
            }, "MoreToolbarIcon");

            // A two-by-two grid with bold captions in column 0 and the bound values in column 1.
            var topGrid = new Grid()
            {
                Margin = new Thickness(8, 8, 8, 8),
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
            };

            _returnTo = new Label();
            _returnFrom = new Label();

            // Header
            topGrid.Children.Add(new Label() { Text = "Return To: ", FontAttributes = FontAttributes.Bold, FontSize = AppInfo.Material.Font.Medium, TextColor = AppInfo.Material.Colour.PrimaryDark }, 0, 0);
            topGrid.Children.Add(_returnTo, 1, 0);

            topGrid.Children.Add(new Label() { Text = "Return From: ", FontAttributes = FontAttributes.Bold, FontSize = AppInfo.Material.Font.Medium, TextColor = AppInfo.Material.Colour.PrimaryDark }, 0, 1);
            topGrid.Children.Add(_returnFrom, 1, 1);

            _reqForInformationLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Children = { topGrid },
            };

            // Tapping anywhere in the header block hands navigation to the helper.
            var headerFormGesture = new TapGestureRecognizer();
            headerFormGesture.Tapped += (s, e) =>
            {
                _helper.NavigateHeaderClick(this);
            };

            _reqForInformationLayout.GestureRecognizers.Add(headerFormGesture);

            View header = new HeaderViewCell() { Label = { Text = "Items" } }.View;
            // Rows use DeletableCardViewCell; tapping a row is handled in InitBindings, which
            // opens the remove or change-quantity menu.
            _itemsListView = new EListView(ECachingStrategy.RecycleElement)
            {
                ItemTemplate = new DataTemplate(typeof(DeletableCardViewCell)),
                HasUnevenRows = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                RowHeight = AppInfo.Material.Size.CellHeightSchmedium,
            };

            _scanLayout = new EntryClickableImageLayout()
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = AppInfo.Language.Strings.ReturnPages.EnterOrScanSKU,
                Margin = new Thickness(0,0,0,10)
            };

            // Starts disabled and with the same background colour that EnableDisableSubmitButton
            // uses for the disabled state, until InitBindings applies the real CanSubmit state.
            _submitButton = new Button()
            {
                Text = "Submit",
                Opacity = AppInfo.Material.Opacity.ButtonOpacity,
                BackgroundColor = Color.FromHex("#EAF1FF"),
                TextColor = Color.White,
                Padding = new Thickness(20, 10, 20, 10),
                Margin = new Thickness(120,0,120,10),
                FontSize = AppInfo.Material.Font.Medium,
                IsEnabled = false,
            };

            _submitButton.Clicked += (s, e) =>
            {
                SubmitReturnTicket();
              
            };
            AbsoluteLayout.SetLayoutFlags(_submitButton, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(_submitButton, new Rectangle(0.5, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            // The lower section stacks the Items header, the scan entry, the list and the submit
            // button in that order.
            _reqInformationLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { header, _scanLayout, _itemsListView, _submitButton },
            };

            // Raises the submit button's bottom margin so it stays above the on-screen keyboard.
            // For a 300-unit keyboard on a phone, the bottom margin becomes 310 on iOS and 285
            // elsewhere; tablets always get 350.
            _keyboardService.KeyboardIsShown += (s, e) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        _submitButton.Margin = new Thickness(120, 0, 120, 350); //Used 350 to create good space on the IOS.
                    }
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        double heightOnKeyBoard = _keyboardService.GetkeyboardHeight();
                        _submitButton.Margin = Device.RuntimePlatform == "iOS" ? new Thickness(120, 0, 120, heightOnKeyBoard + 10) : new Thickness(120, 0, 120, heightOnKeyBoard - 15);
                    }
                });
            };

            // Restores the bottom margin of 10 that the button was created with.
            _keyboardService.KeyboardIsHidden += (s, e) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    _submitButton.Margin = new Thickness(120, 0, 120, 10);
                });
            };

            // Android puts the content and a floating add button in an AbsoluteLayout; other
            // platforms use a plain stack with no add button.
            if (Device.RuntimePlatform == Device.Android)
            {
                //AbsoluteLayout setup for Fab
                _absoluteLayout = new AbsoluteLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                _addFab = new EFloatingButton()
                {
                    ImageName = AppInfo.Material.Icons.AddFab,
                    Opacity = AppInfo.Material.Opacity.FabOpacity,
                    ClassId = "FloatingButton",
                    Clicked = async (sender, args) =>
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            // The selection handler is subscribed before navigating, so items
                            // chosen on the category page are added to the ticket through
                            // AddItemsToTicket.
                            var nextPage = new CategoryListingPage(true);
                            nextPage.RequestModelListSelectedItems += (s, a) =>
                            {
                                ViewModel.AddItemsToTicket(a.Items);
                            };

                            await NavigateTo(nextPage);
                            // FinishedNavProcess is called after each navigation that passed the
                            // IsNavigationAvailable check, here as elsewhere in this page.
                            AppInfo.FinishedNavProcess();
                        }
                    }
                };

                var scrollView = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Padding = 0,
                    Children = { _reqForInformationLayout, _reqInformationLayout },
                };

                AbsoluteLayout.SetLayoutFlags(scrollView, AbsoluteLayoutFlags.All);
                // Proportional bounds (0, 0, 1, 1) make the content fill the whole absolute
                // layout.
                AbsoluteLayout.SetLayoutBounds(scrollView, new Rectangle(0, 0, 1, 1));
                _absoluteLayout.Children.Add(scrollView);

                AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
                // Proportional position (1, 1) with auto size puts the floating button in the
                // bottom-right corner on top of the content.
                AbsoluteLayout.SetLayoutBounds(_addFab,
                    new Rectangle(
                        1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                _absoluteLayout.Children.Add(_addFab);

                // Set the page's content to the AbsoluteLayout at the last second
                Content = _absoluteLayout;
            }
            else
            {
                // Used on every platform other than Android. It has the same two sections, with 10
                // units of bottom padding.
                _contentStackLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 10),
                    Children = {
                        _reqForInformationLayout,
                        _reqInformationLayout
                    },
                };
                Content = _contentStackLayout;
            }
        }

        /// <summary>
        /// A ticket with no items gets an error alert. Otherwise the helper's action sheet opens
        /// with the "Submit" action kind.
        /// </summary>
        public async Task SubmitReturnTicket()
        {
            if (ViewModel.TicketItemList.Any())
            {
                _helper.ShowActionsActionSheet(this, "Submit");
            }
            else
                await DisplayAlert("Error", "The Return must contain at least 1 item to be submitted.", "OK");
        }

        protected override void InitBindings()
        {

            #region SETUP BINDINGS

            _returnTo.SetBinding(Label.TextProperty, nameof(ViewModel.ReturnTo));

            _returnFrom.SetBinding(Label.TextProperty, nameof(ViewModel.ReturnFrom));
            
            // The list shows ItemList, while lookups for a tapped row go to TicketItemList by
            // matching ModelId to the row's Id.
            _itemsListView.SetBinding(EListView.ItemsSourceProperty, nameof(ViewModel.ItemList));

            _itemsListView.ItemSelected += async (sender, args) =>
            {
                // The selection is reset to null after each tap, so the same row can be tapped
                // again. Resetting raises ItemSelected again with null, which the null check
                // ignores.
                var item = ((ListView)sender).SelectedItem as DeletableCardViewCellModel;

                if (item != null)
                {
                    ShowItemActionSheet(item);
                }

                ((ListView)sender).SelectedItem = null;
            };
            #endregion

            // Scan box events
            _scannerListener.NoResults += OnNoScanResults;

            // Hardware scanner results use the same handlers that SearchByCode dispatches to, so
            // every input source behaves alike.
            _scannerListener.SingleItemScanned += OnScannedSingleItem;

            _scannerListener.ItemsScanned += OnScannedItems;

            // Pressing return in the entry runs a typed search. Keyboard-wedge input goes straight
            // to SearchByCode, so it neither sets _scanBoxUsed nor clears the entry there.
            _scanLayout.Entry.Completed += SearchByTextInput;

            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;

            // The scan icon in the entry starts the camera flow after the camera permission check.
            _scanLayout.ClickableImage.Clicked += ScanWithCameraLocal;

            // Camera barcodes arrive through this event and are searched with fromCamera set to
            // true.
            CameraScannedBarcode += OnCameraScannedBarcode;

            // Applies the current CanSubmit state once the bindings are in place.
            EnableDisableSubmitButton();
        }

        private async Task ChangeItemQuantity(DeletableCardViewCellModel item)
        {
            // Each displayed item must have a ticket entry whose ModelId matches its Id; First
            // throws InvalidOperationException otherwise.
            var itemToChange = ViewModel.TicketItemList.Where(x => x.ModelId == item.Id).First();
            var headerMsg = "Number: " + itemToChange.Number + "\n" + item.Title + "\n\nEnter Quantity";
            // The numeric prompt is prefilled with the current quantity. Cancel leaves the item
            // unchanged.
            var result = await Acr.UserDialogs.UserDialogs.Instance.PromptAsync(headerMsg, null, "OK", "Cancel", item.QuantityValue.ToString(), InputType.Number);
            if (result.Ok)
            {
                IsBusy = true;
                // The view model parses and applies the text. A false result, for example for
                // non-numeric text, shows an alert and leaves the quantity as it was.
                if (!await ViewModel.TryUpdateItemQuantity(result.Text, item.Id))
                {
                    await DisplayAlert("Invalid Entry", "Please enter a valid number.", "OK");
                }
                IsBusy = false;
            }
        }

        private async void ShowItemActionSheet(DeletableCardViewCellModel item)
        {
            List<string> action;
            // Items of type "UniqueItem" can only be removed; any other type also offers a
            // quantity change.
            var type = ViewModel.TicketItemList.Where(x => x.ModelId == item.Id).First().Type;
            if (type == "UniqueItem")
            {
                action = new List<String>()
                {
                    "Remove Item"
                };  
            }
            else
            {
                action = new List<String>()
                {
                    "Change Quantity", 
                    "Remove Item"
                };
            }
           
            // Cancel or dismissing the sheet returns a value that matches neither case, so nothing
            // happens.
            string result = await DisplayActionSheet(null, "Cancel", null, action.ToArray());
            switch (result)
            {
                case "Remove Item":
                    ViewModel.DeleteItem(item);
                    // Removing an item can change CanSubmit, so the button state is refreshed
                    // right away.
                    EnableDisableSubmitButton();
                    break;
                case "Change Quantity":
                    await ChangeItemQuantity(item);
                    break;
            }
        }

        /// <summary>
        /// Mirrors ViewModel.CanSubmit onto the button; callers invoke it after any change to the
        /// ticket.
        /// </summary>
        public void EnableDisableSubmitButton()
        {
            if (ViewModel.CanSubmit)
            {
                _submitButton.IsEnabled = true;
                _submitButton.BackgroundColor = AppInfo.Material.Colour.Brand;
            }
            else
            {
                _submitButton.IsEnabled = false;
                _submitButton.BackgroundColor = Color.FromHex("#EAF1FF");
            }
        }
        
        #region SCAN HANDLING
        // When the scan box has text and is completed
        private async void SearchByTextInput(object sender, EventArgs args)
        {
            // Blank or whitespace-only text is ignored. The entry is cleared only after the search
            // has finished.
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                _scanLayout.Entry.Text = String.Empty;
            }
        }
        // When the scan box has text and has changed
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        /// <summary>
        /// Wraps one code in a list for the view model lookup, then dispatches on the match count.
        /// For code "123": no matches shows "No items found for '123'.", one match adds it
        /// directly, and three matches open the selection page with the return flag set.
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {
            var searchTerms =  new List<string>() { code };
            scannedItems = new List<ScannedItemModel>();
            var itemList = await ViewModel.GetScannedItems(searchTerms, fromCamera);
            scannedItems = itemList;
            // One args object serves both the single-match and the multi-match handler.
            var args = new ItemsScannedEventArgs(searchTerms, itemList, ScanType.Barcode);
            if (itemList.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code, null));
            }

            else if (itemList.Count == 1)
            {
                OnScannedSingleItem(this, args);
            }
            else
            {
                // Set only on the multi-match path. OnBackButtonPressed and OnParentSet clear it
                // again.
                AppInfo.SetIsFromReturn(true);
                OnScannedItems(this, args);
            }
        }

        // event handler for any service returning no results
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            if (!_displayingAlert)
            {
                // The listener is paused while the alert is shown, then restarted after the scan
                // entry has had its chance to regain focus.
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
                // Runs on the UI thread because hardware scanner events may arrive elsewhere. It
                // clears the entry, adds the matches and refreshes the button.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    _scanLayout.Entry.Text = String.Empty;
                    ViewModel.AddModelsToTicket(e.Items);
                    EnableDisableSubmitButton();
                });
            }
        }


        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            if (!_displayingAlert)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    _scanLayout.Entry.Text = String.Empty;
                    // The result page lists every match; each Closed event adds one chosen model
                    // and refreshes the submit button.
                    var modelSelect = new ModelItemResultPage(e.Items);
                    if (AppInfo.IsNavigationAvailable())
                    {
                        modelSelect.CloseText = "Done";
                        await NavigateTo(modelSelect, true);
                        modelSelect.Closed += (s, item) =>
                        {
                            ViewModel.AddModelsToTicket(new List<ScannedItemModel> { item });
                            EnableDisableSubmitButton();
                        };
                        AppInfo.FinishedNavProcess();
                    }
                });
            }
        }

        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }
        
        // Allow inheriting pages to focus on the entry box
        public void FocusScanBox()
        {
            // Refocuses the entry once after a typed search, then clears the flag so later
            // non-typed scans do not steal focus.
            if (_scanBoxUsed)
            {
                _scanLayout.FocusEntry();
                _scanBoxUsed = false;
            }
        }
        #endregion 


        // Start/Stop the service when the content page appears/dissapears
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The listener runs only while this page is visible.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        protected async void ScanWithCameraLocal(object sender, EventArgs e)
        {
            // The camera opens only if the view model reports it can be used.
            if (await ViewModel.CanUseCamera())
                await ScanWithCameraLocal();
        }
        protected async Task ScanWithCameraLocal()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                try
                {
                    IBarcodeScanPage scanPage = Resolver.Resolve<IBarcodeScanPage>();
                    // Resets the shared result holder before the scan page opens, so a result from
                    // an earlier scan is not reported as already fired.
                    lock (_barcodeScanResult)
                    {
                        _barcodeScanResult.ResultAlreadyFired = false;
                    }
                    scanPage.OnScanResult += (o, result) =>
                    {
                        // Scanning stops on the first result. Under the lock, only the first
                        // barcode is stored even if the scanner reports more than once.
                        scanPage.IsScanning = false;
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
                            // Popping is marshalled to the UI thread because the result callback
                            // may run elsewhere.
                            await scanPage.PopPageAsync(this);
                        });
                    };
                    scanPage.Closed += (s, e) =>
                    {
                        // The stored barcode is reported only after the scan page has closed,
                        // which leads back to OnCameraScannedBarcode.
                        NotifyOnBarcodeScan();
                    };
                    await scanPage.PushPageAsync(this);
                }
                catch (Exception ex)
                {
                    // Push or resolve failures are logged through the view model, and execution
                    // then continues past the try block.
                    ViewModel.LogError(ex);
                }
                // Runs whether or not the scan flow threw.
                AppInfo.FinishedNavProcess();
            }
        }

        // Resets the "IsFromReturn" value when navigating back.
        protected override bool OnBackButtonPressed()
        {
            // Clears the flag set by a multi-match lookup when the hardware back key leaves the
            // page.
            AppInfo.SetIsFromReturn(false);
            return base.OnBackButtonPressed();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // A page popped by the navigation bar back button raises no back-key override, but
            // loses its parent, so the flag is cleared here as well.
            if (Parent == null)
                AppInfo.SetIsFromReturn(false);
        }
    }
}
