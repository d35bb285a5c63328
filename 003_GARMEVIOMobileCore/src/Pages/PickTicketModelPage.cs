/*
 * Drives the screen for one model line of a pick ticket: it shows the line's header, lists the
 * items picked for it, and lets the user add, re-quantify or remove items by hardware scan,
 * camera, typed code or a search page. The constructor stores the ticket data and calls InitBase;
 * the view model is built in Init and read back through BindingContext by InitVisual, InitBindings
 * and every handler. Scan and text input go through SearchByCode, which branches on the number of
 * results, then through quantity prompts and a chain of checks into AddItemsAndShowToast. When the
 * ticket status is Complete, the page is read-only: it shows no scan box or more-actions menu and
 * hooks no input handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Page for one model line of a pick ticket, built from the ticket id, the line model, its
    /// display name, the ticket status and the ticket itself.
    /// </summary>
    public class PickTicketModelPage : BasePage
    {
        public event EventHandler ShouldClose
        {
            add { }
            remove { }
        }
        PickModelModel _model;
        string _ticketName;
        /// <summary>
        /// Set while an error alert is open after a failed quantity change or removal, so scan
        /// handlers ignore scans until it is dismissed.
        /// </summary>
        bool _displayingAlert;
        private PickTicketHeader _pickticketHeaderLayout;
        private EntryClickableImageLayout _scanLayout;
        private EListView _listView;
        private EFloatingButton _searchFab;
        private AbsoluteLayout _absoluteLayout;
        private Guid _ticketId;
        /// <summary>
        /// True only after the user submits text in the scan box; FocusScanBox reads it to return
        /// focus there once, then clears it.
        /// </summary>
        private bool _scanBoxUsed;
        private PickTicketModel _pickTicket;
        /// <summary>
        /// Hardware scanner events; started in OnAppearing and stopped in OnDisappearing, and also
        /// paused around alerts and quantity prompts.
        /// </summary>
        private readonly ItemScannerListener _scannerListener;
        private PickTicketStatus _pickTicketStatus;

        /// <summary>
        /// Null until Init assigns the binding context, so members that use it must run after Init.
        /// </summary>
        PickTicketModelViewModel ViewModel => BindingContext as PickTicketModelViewModel;

        public PickTicketModelPage(Guid ticketId, PickModelModel model, string ticketName, PickTicketStatus pickTicketStatus, PickTicketModel pickTicket)
        {
            _ticketId = ticketId;
            _model = model;
            _ticketName = ticketName;
            _pickTicketStatus = pickTicketStatus;
            _scanBoxUsed = false;
            _pickTicket = pickTicket;
            _scannerListener = new ItemScannerListener();

            // Init must run before InitVisual, because InitVisual reads ViewModel.IsPicked to set
            // the header stamp.
            InitBase();
        }

        public override void Init()
        {
            // The status passed in here also gates the UI choices in InitVisual and InitBindings,
            // so the page and the view model agree on whether the ticket can be edited.
            BindingContext = new PickTicketModelViewModel(_ticketId, _model, _ticketName, _pickTicketStatus);
        }

        protected override void InitVisual()
        {
            if (_pickTicketStatus != PickTicketStatus.Complete)
            {
                // The more-actions menu (submit, discard, search) is offered only while the ticket
                // is not Complete.
                AddToolbarItem("", "MoreIcon.png", true, ShowMoreActionSheet, "MoreToolbarIcon");
            }

            // The initial stamp reflects the view model state at build time; OnAppearing and
            // SetModelLineAsPicked update it later.
            _pickticketHeaderLayout = new PickTicketHeader { StampVisible = ViewModel.IsPicked };
            _scanLayout = new EntryClickableImageLayout { ImageSource = AppInfo.Material.Icons.ScanIcon, PlaceholderText = "Enter or Scan Items" };

            // Create List view
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(Cells.CardViewCell)),
                HasUnevenRows = true
            };

            EStackLayout scrollLayout = new EStackLayout
            {
                Spacing = 20,
                Children = { _listView },
            };

            _absoluteLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // Create FAB
            _searchFab = new EFloatingButton
            {
                ImageName = AppInfo.Material.Icons.SearchFab,
                Opacity = 1.0,
                HasShadow = true,
                Clicked = (sender, args) => OpenSearchPage(),
            };

            if (_pickTicketStatus != PickTicketStatus.Complete)
            {
                // Inserting at index 0 puts the scan box above the list; a Complete ticket gets no
                // scan box at all.
                scrollLayout.Children.Insert(0, _scanLayout);
            }

            EStackLayout mainLayout = new EStackLayout
            {
                Spacing = 5,
                Children = { _pickticketHeaderLayout, scrollLayout },
            };

            // Proportional flags with bounds (0,0,1,1) make the main layout fill the whole
            // absolute layout.
            AbsoluteLayout.SetLayoutFlags(mainLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainLayout, new Rectangle(0, 0, 1, 1));

            _absoluteLayout.Children.Add(mainLayout);

            // Proportional position (1,1) with auto size pins the search button to the
            // bottom-right corner, drawn over the list because it is added after the main layout.
            AbsoluteLayout.SetLayoutFlags(_searchFab, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional);
            AbsoluteLayout.SetLayoutBounds(_searchFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            _absoluteLayout.Children.Add(_searchFab);

            Content = new EStackLayout
            {
                Children = { _absoluteLayout },
                VerticalOptions = LayoutOptions.FillAndExpand
            };
        }

        protected override void InitBindings()
        {
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.ItemLabelProperty, "ModelName");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.ManufacturerModelLabelProperty, "ManufacturerName");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.BinLabelProperty, "BinNumber");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.RequiredProperty, "RequiredAmount");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.PickedProperty, "PickedAmount");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.BalanceProperty, "BalanceAmount");
            _pickticketHeaderLayout.SetBinding(PickTicketHeader.ImageURLProperty, "ImageUrl");

            // Force ItemsSource instead of traditional template binding which seems to not like ItemSelected handler
            _listView.SetBinding(EListView.ItemsSourceProperty, "Items");

            // Tapping a row opens its action sheet, unless the row is already transferred or the
            // ticket is Complete.
            _listView.ItemSelected += async (sender, args) =>
            {
                var viewModel = ((ListView)sender).SelectedItem as CardViewCellModel;
                if (viewModel != null && !viewModel.IsTransferred && _pickTicketStatus != PickTicketStatus.Complete)
                {
                    // ShowBadge is passed as the quantity flag; a null QuantityValue becomes 1 as
                    // the starting value of the quantity prompt.
                    await ShowPickedLineActions(viewModel.Id, viewModel.ShowBadge, viewModel.QuantityValue ?? 1);
                }
                ((ListView)sender).SelectedItem = null;
            };

            // Scan, text and camera handlers are hooked only for editable tickets, which matches
            // the scan box being shown only for them.
            if (_pickTicketStatus != PickTicketStatus.Complete)
            {
                _scannerListener.NoResults += OnNoScanResults;
                _scannerListener.SingleItemScanned += this.OnScannedSingleItem;
                _scannerListener.ItemsScanned += this.OnScannedItems;

                _scanLayout.Entry.Completed += SearchByTextInput;
                _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
                _scanLayout.ClickableImage.Clicked += ScanWithCamera;

                CameraScannedBarcode += OnCameraScannedBarcode;
            }

            // The view model raises these events: one toggles the picked state through the
            // optimistic-update logic below, and one returns focus to the scan box after a
            // refresh.
            ViewModel.SetModelLinePicked += (s, e) => SetModelLineAsPicked(e);
            ViewModel.FinishedRefreshing += (s, e) => FocusScanBox();
        }

        async void ShowMoreActionSheet()
        {
            List<string> actionSheetOptions = new List<string>()
            {
                "Submit Ticket",
                "Discard This Ticket"
            };

            // Search appears as a menu entry only on iOS; the floating button opens the same
            // search page on every platform.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                actionSheetOptions.Add("Search");
            }

            var response = await DisplayActionSheet(null, "Cancel", null, actionSheetOptions.ToArray());
            // The chosen label is matched literally; Cancel or dismissing the sheet matches no
            // case and does nothing.
            switch (response)
            {
                case "Submit Ticket":
                    SubmitPickTicket();
                    break;
                case "Discard This Ticket":
                    CancelTicket();
                    break;
                case "Search":
                    OpenSearchPage();
                    break;
            }
        }

        async void SubmitPickTicket()
        {
            // Submitting needs at least one item that is not yet transferred; otherwise an error
            // alert is shown instead of the confirm page.
            if (ViewModel.Items.Any(x => !x.IsTransferred))
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new TransferConfirmPage(_ticketId, _pickTicket), false, true);
                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                await DisplayAlert("Error", "The pick ticket must contain at least 1 item to be submitted.", "OK");
            }
        }

        async void CancelTicket()
        {
            // Discard only acts when untransferred items exist, and asks for confirmation before
            // deleting them.
            if (ViewModel.Items.Any(x => !x.IsTransferred))
            {
                var valid = await DisplayAlert("Discard this ticket?", "This will remove the items you have added.", "Discard", "Cancel");
                if (valid)
                {
                    // ToList takes a snapshot first, so each deletion cannot change the collection
                    // while it is being enumerated; transferred items are kept.
                    foreach (var item in ViewModel.Items.ToList().Where(x => !x.IsTransferred))
                    {
                        await ViewModel.DeletePickedLine(item.Id);
                    }

                    // The list is reloaded once, after all deletions, rather than after each one.
                    await ViewModel.LoadData();
                }
            }
        }

        async void OpenSearchPage()
        {
            // Navigation runs only when AppInfo reports it available, and FinishedNavProcess is
            // called once it completes; the same pairing appears in every navigation in this page.
            if (AppInfo.IsNavigationAvailable())
            {
                var searchPage = new SuggestionResultPage(false, "PickTicket", this._ticketId, _model.ToPickLineId, _model.ModelId, null);
                searchPage.SetSuggestionType(SuggestionType.Tools);
                await NavigateTo(searchPage);
                AppInfo.FinishedNavProcess();
            }
        }

        void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            if (!_displayingAlert)
            {
                // The listener is paused while the alert is raised, and the scan box is refocused
                // if text entry was used, before scanning resumes.
                _scannerListener.Stop();

                ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
                this.FocusScanBox();

                _scannerListener.Start();
            }
        }

        void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            if (!this._displayingAlert)
            {
                // UI work is sent to the main thread because scanner events may be raised
                // elsewhere; the scan box is cleared before the item lookup.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    this._scanLayout.Entry.Text = string.Empty;

                    List<TransferItemChoice> items = ViewModel.GetTransferItemChoices(e.Items);

                    ToolModel ToolModel;

                    // The first choice's tool provides the number and description shown in the
                    // quantity prompt.
                    ToolModel = await ViewModel.getToolbyItemId(items[0].ItemId, items[0].ItemType);

                    await CheckForQuantityAndAdd(items, ToolModel.Number, ToolModel.ModelDescription);
                });
            }
        }

        void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            if (!_displayingAlert)
            {
                _scanLayout.Entry.Text = string.Empty;

                // With several matches the user picks items on a search page; its Closed event
                // then sends the chosen items through AddItemsAndShowToast.
                TransferItemSearchPage transferSearch = new TransferItemSearchPage(false, e.Items);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (AppInfo.IsNavigationAvailable())
                    {
                        transferSearch.CloseText = "Done";
                        await NavigateTo(transferSearch);
                        transferSearch.Closed += async (object s, List<TransferItemChoice> items) =>      
                        {
                            await AddItemsAndShowToast(items);
                        };
                        AppInfo.FinishedNavProcess();
                    }
                });
            }
        }

        /// <summary>
        /// Only unique items are checked: a choice counts as a duplicate when its ItemId equals
        /// SelectedToolItemId on any card in AllItems, including transferred ones. Quantity items
        /// may be added again.
        /// </summary>
        bool CheckForDuplicateUniqueItems(List<TransferItemChoice> items)
        {
            var isDuplicate = false;
            foreach (var item in items)
            {
                foreach (var card in ViewModel.AllItems)
                {
                    if (item.ItemType == ItemType.UniqueItem && item.ItemId == card.SelectedToolItemId)
                    {
                        isDuplicate = true;
                    }
                }
            }

            // A single alert is shown however many duplicates were found, and the caller then
            // stops the whole add.
            if (isDuplicate)
            {
                ShowAlert("The tool selected has already been picked for this ticket.", "Duplicate tool");
            }

            return isDuplicate;
        }

        async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// The code is wrapped as a one-term search; the number of results picks the path: 0 shows
        /// the no-results alert, 1 adds directly with a quantity prompt, 2 or more open the
        /// selection page.
        /// </summary>
        async Task SearchByCode(string code, bool fromCamera = false)
        {
            List<string> searchTerms = new List<string>() { code };
            List<ScannedItemModel> results = await ViewModel.GetScannedItems(searchTerms, null, fromCamera, null);
            var eventArgs = new ItemsScannedEventArgs(searchTerms, results, ScanType.Barcode);

            if (results.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else if (results.Count == 1)
            {
                OnScannedSingleItem(this, eventArgs);
            }
            else
            {
                OnScannedItems(this, eventArgs);
            }
        }

        async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                // Marks that text entry was used so FocusScanBox refocuses the box after the next
                // refresh.
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                // The box is cleared after the search has been awaited.
                this._scanLayout.Entry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Text detected as a keyboard-wedge scan goes straight to search, without the Completed
        /// event or the scan-box flag.
        /// </summary>
        async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        async Task CheckForQuantityAndAdd(List<TransferItemChoice> items, string itemNumber = null, string description = null)
        {
            // The hardware scanner is paused while quantity prompts are open, so a scan cannot
            // start a second add, and it is restarted at the end.
            this._scannerListener.Stop();

            List<Guid> qtyItemsToRemove = new List<Guid>();

            // Do prompt one at a time and add immediately.
            foreach (var item in items.Where(i => !i.IsUniqueItem))
            {
                QuantityPromptResult result = await QuantityPromptHelper.GetQuantity(this, itemNumber: itemNumber, description: description);
                if (result.OkPressed)
                {
                    item.Quantity = result.Value;
                }
                else
                {
                    // Item was NOT picked up by the prompt. It ultimately is not added/included.
                    qtyItemsToRemove.Add(item.ItemId);
                }
            }

            // Whatever items were NOT picked up by the prompt are ultimately removed.
            items.RemoveAll(i => qtyItemsToRemove.Contains(i.ItemId));

            // For the other items (not qty) they're added immediately.
            if (items.Count > 0)
            {
                await AddItemsAndShowToast(items);
            }

            this._scannerListener.Start();
        }

        /// <summary>
        /// Checks run in order, and any of them can end the add: CancelAddItem returning true, a
        /// duplicate unique item, then the user declining the substitute prompt. Only then are
        /// items saved, with IsBusy set around the call.
        /// </summary>
        async Task AddItemsAndShowToast(List<TransferItemChoice> items)
        {
            if (await CancelAddItem(items))
            {
                return;
            }
            if (CheckForDuplicateUniqueItems(items))
            {
                return;
            }

            if (!await ShowSubstituteWarning(items))
            {
                return;
            }

            ViewModel.IsBusy = true;
            int addedCount = await ViewModel.AddTransferItemsToPickTicketModel(items);
            ViewModel.IsBusy = false;

            // No toast is shown when the view model reports zero added rows.
            if (addedCount > 0)
            {
                ShowPickTicketAddSuccessToast(addedCount);
            }
        }

        async Task ShowPickedLineActions(Guid pickedLineId, bool isQuantity, int quantity)
        {
            // Quantity lines get both Change Quantity and Remove Item; other lines offer only
            // Remove Item.
            string response = "";
            if (isQuantity)
            {
                List<string> actionSheetOptions = new List<string>() { "Change Quantity", "Remove Item" };
                response = await DisplayActionSheet(null, "Cancel", null, actionSheetOptions.ToArray());
            }
            else
            {
                response = await DisplayActionSheet(null, "Cancel", null, "Remove Item");
            }

            switch (response)
            {
                case "Change Quantity":
                    // The prompt starts at the line's current quantity; a cancelled prompt leaves
                    // the line unchanged.
                    QuantityPromptResult result = await QuantityPromptHelper.GetQuantity(this, quantity);
                    if (result.OkPressed)
                    {
                        var success = await this.ViewModel.SetPickedLineQuantity(pickedLineId, result.Value);
                        if (success)
                        {
                            ShowToast("Picked Quantity changed", "Success", 5);
                        }
                        else
                        {
                            // The flag makes scan handlers ignore input while this error alert is
                            // up; it is cleared after the alert closes.
                            this._displayingAlert = true;
                            await DisplayAlert("Error", "Could not change picked line quantity, please try again.", "OK");
                            this._displayingAlert = false;
                        }
                    }
                    break;
                case "Remove Item":
                    // Removal has no confirmation step here; a failed delete shows an error alert
                    // guarded by the same flag.
                    var result2 = await this.ViewModel.DeletePickedLine(pickedLineId);
                    if (result2)
                    {
                        ShowToast("Picked Line removed", "Success", 5);
                    }
                    else
                    {
                        this._displayingAlert = true;
                        await DisplayAlert("Error", "Could not remove picked line, please try again.", "OK");
                        this._displayingAlert = false;
                    }
                    break;
            }
        }

        private void ShowPickTicketAddSuccessToast(int quantity)
        {
            // Picks singular or plural text: 1 gives "1 item added to cart", 3 gives "3 items
            // added to cart".
            ShowToast(quantity > 1 ? $"{quantity} items added to cart" : $"{quantity} item added to cart", "Success!", 5);
        }

        public void FocusScanBox()
        {
            // Focus returns only once per text submission; scans from the camera or the hardware
            // scanner do not set the flag.
            if (this._scanBoxUsed)
            {
                this._scanLayout.FocusEntry();
                this._scanBoxUsed = false;
            }
        }

        protected async override void OnAppearing()
        {
            // Data is reloaded on every appearance before the stamp is synced, so returning from
            // the confirm or search pages shows current state.
            await ViewModel.LoadData();
            if (ViewModel.IsPicked)
            {
                this._pickticketHeaderLayout.StampVisible = true;
            }
            else
            {
                this._pickticketHeaderLayout.StampVisible = false;
            }

            base.OnAppearing();
            // The listener starts after the base call and stops when the page disappears, so scans
            // only reach the visible page.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        async void SetModelLineAsPicked(bool picked)
        {
            // Nothing to do here. Already all set.
            if (ViewModel.IsPicked == picked)
            {
                return;
            }

            if (picked)
            {
                // The stamp is shown before saving and hidden again if SetModelAsPicked fails;
                // marking as picked goes through the navigation guard.
                this._pickticketHeaderLayout.StampVisible = true;

                if (AppInfo.IsNavigationAvailable())
                {
                    ViewModel.IsBusy = true;

                    if (!await ViewModel.SetModelAsPicked(true))
                    {
                        this._pickticketHeaderLayout.StampVisible = false;
                    }

                    ViewModel.IsBusy = false;

                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                // Continue with an Optimistic update. 
                this._pickticketHeaderLayout.StampVisible = false;

                ViewModel.IsBusy = true;

                // save and return
                if (!await ViewModel.SetModelAsPicked(false))
                {
                    this._pickticketHeaderLayout.StampVisible = true;
                }

                ViewModel.IsBusy = false;
            }
        }

        async Task<bool> ShowSubstituteWarning(List<TransferItemChoice> items)
        {
            bool qualifies = true;
            // Only the first item is compared with the line's model; a mismatch asks the user to
            // confirm the substitute, and No stops the add.
            if (_model.Model != items[0].Model)
            {
                qualifies = await DisplayAlert("Substitute Item", "Item does not match selected line. Do you want to substitute with this item ?", "Yes", "No");
            }

            return qualifies;
        }
    }
}
