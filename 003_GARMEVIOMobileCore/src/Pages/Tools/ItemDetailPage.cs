/*
 * Shows the detail page for one tool item, kit, quantity item or material item, and runs the
 * actions a user can take on it. The item type picks the view model in Init. That view model's
 * Sections feed a grouped list under a header, and its events open the barcode scanner and keep
 * the toolbar's action button in step. Actions from the toolbar sheet or from tapped rows lead to
 * prompts, pushed selection pages and ticket additions. Quantity items first resolve a
 * from-location and an owner before they reach the shared FinishAdding methods. Edit mode swaps
 * the toolbar buttons, and _layerShowing plus the selection flags tell the scan and appearance
 * handlers when to stay quiet.
 */
namespace GARMEVIO.Mobile.Core.Pages.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using Plugin.Media.Abstractions;
    using Rg.Plugins.Popup.Extensions;
    using GARMEVIO.Mobile.Core.Controls;
    using GARMEVIO.Mobile.Core.Helpers;
    using GARMEVIO.Mobile.Core.Interfaces;
    using GARMEVIO.Mobile.Core.Pages.Base;
    using GARMEVIO.Mobile.Core.ViewModels;
    using GARMEVIO.Mobile.Core.ViewModels.ItemDetail;
    using GARMEVIO.Mobile.Helpers;
    using Xamarin.Forms;
    using XLabs.Ioc;

    public class ItemDetailPage : BasePage
	{
	    /// <summary>
	    /// Not readonly: a scanned item can replace the shown item in place, so OnScannedSingleItem
	    /// overwrites this and _itemType before calling Init again.
	    /// </summary>
	    private Guid _id;
	    private ItemType _itemType;

	    private EListView _listView;
	    private ToolbarItem _actionToolbarItem;
        private ToolbarItem _cancelEditToolbarItem;
        private ToolbarItem _saveEditToolbarItem;
	    private ToolDetailHeader _toolHeader;

        /// <summary>
        /// True while a prompt, camera, scanner page or status page is over this page.
        /// OnScannedSingleItem ignores scans while it is set, and IsCameraActive exposes it to
        /// other code.
        /// </summary>
        private bool _layerShowing = false;
        private bool _navFromModelDetail;
        /// <summary>
        /// The three flags below are set just before a child page is pushed. OnAppearing checks
        /// them to skip one refresh on return, so values the child page just wrote into the view
        /// model are not reloaded over.
        /// </summary>
        private bool _isBarcodeScanning;
        private bool _isSelectingStatus;
        private bool _isSelectingResponsibleParty;

	    private ScannableTextPrompt _scannablePrompt;
	    private readonly Scanner.ItemScannerListener _scannerListener;

        /// <summary>
        /// When false, a single scanned item never replaces the item shown on this page.
        /// </summary>
        private readonly bool _allowNavToNewItem;
        /// <summary>
        /// Set to false in the constructor. It gates the header's image overlay bindings and image
        /// tap handling.
        /// </summary>
        private readonly bool _allowImageEdit;
	    private readonly bool _isExpressCheckIn;
	    private readonly string _pageName; 
	    /// <summary>
	    /// Together with _toPickLineId and _modelId, this is used only by the pick ticket flow:
	    /// adding items and then setting the line's status.
	    /// </summary>
	    private readonly Guid _ticketId;
	    private readonly Guid _toPickLineId;
	    private readonly Guid _modelId;
	    private readonly IItemSearchCustomizer _customizer;

	    /// <summary>
	    /// Null when BindingContext is not an ItemDetailViewModel, so every use below depends on
	    /// Init having set one.
	    /// </summary>
	    private ItemDetailViewModel ViewModel => (BindingContext as ItemDetailViewModel);

        public ItemDetailPage(Guid id, ItemType itemType, bool navFromModelDetail = false, bool allowNavToNewItem = false, bool isExpressCheckIn = false, string pageName = "", Guid ticketId = new Guid(), Guid toPickLineId = new Guid(), Guid modelId = new Guid(), IItemSearchCustomizer customizer = null)
        {
            _id = id;
            _itemType = itemType;

            _navFromModelDetail = navFromModelDetail;
            _allowNavToNewItem = allowNavToNewItem;

            _scannerListener = new Scanner.ItemScannerListener();
            _scannablePrompt = new ScannableTextPrompt();

            _allowImageEdit = false;
		    _isExpressCheckIn = isExpressCheckIn;
		    _pageName = pageName;
		    _ticketId = ticketId;
		    _toPickLineId = toPickLineId;
		    _modelId = modelId;
		    _customizer = customizer;

            // Runs after every field is assigned, so anything it triggers already sees the ids,
            // flags and customizer.
            InitBase();
        }

        public bool IsCameraActive => _layerShowing;
        
		/// <summary>
		/// Builds a fresh view model for the current _id and _itemType. It is called again after a
		/// scanned item replaces the shown one.
		/// </summary>
		public override void Init()
		{
		    // Only these four item types get a view model. Any other value leaves BindingContext
		    // as it was.
		    switch (_itemType)
		    {
                case ItemType.Kit:
		            BindingContext = new UniqueKitItemViewModel(_id, _pageName, _isExpressCheckIn);
		            break;
                case ItemType.UniqueItem:
                    BindingContext = new UniqueItemViewModel(_id, _pageName, _isExpressCheckIn);
		            break;
                case ItemType.MaterialItem:
		            BindingContext = new QuantityMaterialItemViewModel(_id, _pageName, _isExpressCheckIn);
		            break;
                case ItemType.QuantityItem:
                    BindingContext = new QuantityItemViewModel(_id, _pageName, _isExpressCheckIn);
                    break;
            }

            // Handlers attach to the view model just created. OnScannedSingleItem detaches them
            // from the old view model before calling Init again, so a replaced view model does not
            // keep calling into this page.
            ViewModel.ShouldOpenBarcodeScanner += OpenBarcodeScanner;
            ViewModel.NavFromModelDetails = _navFromModelDetail;
            ViewModel.FinishedRefreshing += FinishedRefreshing;
        }

        protected override void InitVisual()
		{
            // Both edit buttons are created once and kept in fields. They are removed at once so
            // only edit mode shows them, and SetEditMode adds and removes these same instances.
            _cancelEditToolbarItem = AddToolbarItem("Cancel", "", true, CancelEdit, "CancelToolbarItem");
            _saveEditToolbarItem = AddToolbarItem("Save", "", true, SaveEdit, "SaveToolbarItem");

		    ToolbarItems.Remove(_cancelEditToolbarItem);
		    ToolbarItems.Remove(_saveEditToolbarItem);

            // Appears to be a size ratio for the header. Image tap editing follows
            // _allowImageEdit.
            _toolHeader = new ToolDetailHeader(0.25f, _allowImageEdit);

            // The list itself does not scroll, and its height is bound to ListHeight, so the outer
            // ScrollView scrolls header and list together.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new RowItemTemplateSelector(),
                HasUnevenRows = true,
                Scrollable = false,
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(Cells.HeaderViewCell)),
            };

            // Rows can be selected only for kits. A kit row links to a member item that
            // OnSelectedItemChanged can open.
            if (_itemType == ItemType.Kit) _listView.Selectable = true;

		    Content = new ScrollView()
		    {
                Content = new EStackLayout()
                {
                    Children =
                    {
                        _toolHeader,
                        _listView
                    }
                }
		    };
		}

        /// <summary>
        /// Runs from the toolbar "more" button. It shows the view model's actions, optionally
        /// filtered by the customizer, in an action sheet and carries out the chosen one.
        /// </summary>
        private async void ShowActions()
        {
            HideOverlayLayer();
		    var actions = ViewModel.Actions;
		    if (_customizer != null)
		    {
                actions = _customizer.FilterItemDetailPageActions(actions);
            }

            // The sheet shows each action's enum text. RemoveSpaces turns a choice such as "Add To
            // Move" back into the enum name AddToMove, so text that does not parse (for example
            // Cancel, if it has no enum member) does nothing.
            var actionText = await DisplayActionSheet(null, "Cancel", null, actions.Select(x => x.ToEnumText()).ToArray());
            if (Enum.TryParse(actionText.RemoveSpaces(), out ItemDetailPageAction action))
            {
                if (_customizer != null)
                {
                    // A customizer that returns true has fully handled the action, and the
                    // built-in switch is skipped.
                    if (await _customizer.ProcessItemDetailPageAction(action, ViewModel)) return;
                }
                

                switch (action)
                {
                    case ItemDetailPageAction.AddToMove:
                        await AddToMoveTicket(ViewModel.ItemId, ViewModel.ItemType);
                        break;
                    case ItemDetailPageAction.AddToTransfer:
                        await AddToTransferTicket(ViewModel.ItemId, ViewModel.ItemType);
                        break;
                    case ItemDetailPageAction.AddToExpressCheckIn:
                        await AddToExpressCheckIn(ViewModel.ItemId, ViewModel.ItemType);
                        break;
                    case ItemDetailPageAction.AddToExpressCheckOut:
                        await AddToExpressCheckOut(ViewModel.ItemId, ViewModel.ItemType);
                        break;
                    case ItemDetailPageAction.ChangeStatus:
                        // IsNavigationAvailable and FinishedNavProcess bracket each navigation.
                        // The check is skipped when navigation is not available, and
                        // FinishedNavProcess is called after the push completes.
                        if (!AppInfo.IsNavigationAvailable()) break;

                        var statusPage = new StatusListingPage(_id, ViewModel.ItemType);
                        
                        // Set before navigating so OnAppearing does not refresh over the status
                        // the handler below writes.
                        _isSelectingStatus = true;
                        statusPage.StatusChosen += (s, e) =>
                        {
                            // The chosen status goes both into the view model and into the
                            // matching visible cell, so the row shows it without a refresh.
                            ViewModel.Status = e.Value;
                            SetCellValue(ItemDetailCellType.Status, e.Value);
                            ShowToast("Items Status has been updated", "Status Updated");
                        };
                        
                        await NavigateTo(statusPage, false);

                        AppInfo.FinishedNavProcess();
                        break;
                    case ItemDetailPageAction.UpdateMeter:
                        await UpdateMeterLevel();
                        break;
                    case ItemDetailPageAction.ViewModel:
                        if (!AppInfo.IsNavigationAvailable()) break;

                        await NavigateTo(new ModelDetailPage(ViewModel.ModelId));

                        AppInfo.FinishedNavProcess();
                        break;
                    case ItemDetailPageAction.EditItem:
                    case ItemDetailPageAction.EditKit:
                        // EditItem and EditKit both enter the same edit mode.
                        SetEditMode(true);
                        break;
                    case ItemDetailPageAction.EditResponsibleParty:
                        SelectResponsibleParty();
                        break;
                    case ItemDetailPageAction.ViewAttachments:
                        ViewAttachments();
                        break;
                    case ItemDetailPageAction.AddToPickTicket:
                        await AddToPickTicket(ViewModel.ItemId, ViewModel.ItemType);
                        break;
                }
            }
        }

        /// <summary>
        /// Takes a picture after asking for camera permission and hands its stream to the view
        /// model. _layerShowing stays true while the camera is open, so scans are ignored
        /// meanwhile.
        /// </summary>
        private async Task ShowImageActions()
        {
            _layerShowing = true;
            HideOverlayLayer();

            MediaFile imageFile = null;

            await ViewModel.GetMarshMallowCameraPermisison();

            // CameraState reflects the permission result. Without it, no picture is taken and
            // imageFile stays null, so nothing changes.
            if (ViewModel.CameraState)
                imageFile = await ViewModel.TakePicture();

            _layerShowing = false;

            if (imageFile != null)
            {
                ViewModel.SetImage(imageFile.GetStream());
            }
        }

        /// <summary>
        /// ChangeManufacturer, ChangeModel and ChangeItemNo share one pattern: show a text prompt
        /// prefilled with the current value, store the text on OK, and return it. Cancel returns
        /// null, so a caller's ?? keeps the old value.
        /// </summary>
        private async Task<string> ChangeManufacturer()
        {
            _layerShowing = true;
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.ManufacturerNameConfig(ViewModel.ManufacturerName));
            _layerShowing = false;

            if (result.Ok)
            {
                ViewModel.ManufacturerName = result.Text;
                return result.Text;
            }

            return null;
        }

        private async Task<string> ChangeModel()
        {
            _layerShowing = true;
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.ModelNameConfig(ViewModel.ModelName));
            _layerShowing = false;

            if (result.Ok)
            {
                ViewModel.ModelName = result.Text;
                return result.Text;
            }

            return null;
        }

        private async Task<string> ChangeItemNo()
        {
            _layerShowing = true;
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.ItemNumberConfig(
                ViewModel.Number));
            _layerShowing = false;

            if (result.Ok)
            {
                ViewModel.Number = result.Text;
                return result.Text;
            }

            return null;
        }

        /// <summary>
        /// Handles the view model's ShouldOpenBarcodeScanner event. It pushes a camera scan page
        /// and writes any non-empty barcode into the view model and the Barcode cell.
        /// </summary>
        private async void OpenBarcodeScanner(object sender, EventArgs args)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Without camera permission the scan page is not pushed, but the navigation lock
                // is still released below.
                await ViewModel.GetMarshMallowCameraPermisison();

                if (ViewModel.CameraState)
                {
                    try
                    {
                        var scanPage = Resolver.Resolve<IBarcodeScanPage>();
                        // On a result, scanning stops first so no second result arrives. The page
                        // pop is posted to the main thread, while the barcode is written right
                        // away.
                        scanPage.OnScanResult += (object o, CameraScannedBarcodeEventArgs result) =>
                        {
                            scanPage.IsScanning = false;
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await scanPage.PopPageAsync(this);
                            });

                            if (!string.IsNullOrEmpty(result.Barcode))
                            {
                                SetBarcode(result.Barcode);
                            }
                        };

                        // _layerShowing is cleared only when the scan page reports Closed, not
                        // when a result arrives.
                        scanPage.Closed += (s, e) => _layerShowing = false;

                        _layerShowing = true;
                        // Makes OnAppearing skip its refresh when the scan page closes, so the
                        // scanned barcode is not reloaded over.
                        _isBarcodeScanning = true;
                        await scanPage.PushPageAsync(this);
                    }
                    catch (Exception ex)
                    {
                        ViewModel.LogError(ex);
                    }
                }

                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Runs after each view model refresh and keeps the "more" button in step with HasActions:
        /// it is added once when actions appear and removed when none remain. Checking the field
        /// for null stops a second button being added on later refreshes.
        /// </summary>
        private void FinishedRefreshing(object sender, EventArgs e)
        {
            if (_actionToolbarItem == null && ViewModel.HasActions)
            {
                _actionToolbarItem = AddToolbarItem("", "MoreIcon.png", true, ShowActions, "MoreToolbarIcon");
            }

            if (_actionToolbarItem != null && !ViewModel.HasActions)
            {
                ToolbarItems.Remove(_actionToolbarItem);
                _actionToolbarItem = null;
            }
        }

        private void SetBarcode(string barcode)
        {
            ViewModel.Barcode = barcode;
            SetCellValue(ItemDetailCellType.Barcode, barcode);
        }

        /// <summary>
        /// Writes a value into the first cell of the given type, searching sections in order. A
        /// null value keeps the cell's current value. The direct cast requires every cell visited
        /// before the match to be a FormRowViewCellModel.
        /// </summary>
        private void SetCellValue(ItemDetailCellType cellType, string value)
        {
            // Works on a list snapshot of Sections and stops at the first match, so at most one
            // cell changes.
            var sections = ViewModel.Sections.ToList();
            foreach (var section in sections)
            {
                foreach (var cell in section)
                {
                    if (((FormRowViewCellModel)cell).ItemCellType == cellType)
                    {
                        cell.Value = value ?? cell.Value;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ChangeBarcode, ChangeRfid and ChangeSerialNumber open a prompt that scanner hardware can
        /// fill. Each stores and returns the text on OK and returns null on cancel. The serial
        /// number uses barcode scanning.
        /// </summary>
        private async Task<string> ChangeBarcode()
        {
            var barcode = await PromptScannableText(UserDialogsConfigFactory.BarCodeConfig(ViewModel.Barcode), Scanner.ScanType.Barcode);
            if(barcode != null) ViewModel.Barcode = barcode;
            return barcode;
        }

        private async Task<string> ChangeRfid()
        {
            var rfid = await PromptScannableText(UserDialogsConfigFactory.RfidConfig(ViewModel.Rfid), Scanner.ScanType.Rfid);
            if (rfid != null) ViewModel.Rfid = rfid;
            return rfid;
        }

	    private async Task<string> ChangeSerialNumber()
	    {
	        var serialNumber = await PromptScannableText(UserDialogsConfigFactory.SerialNumberConfig(ViewModel.SerialNumber), Scanner.ScanType.Barcode);
            if (serialNumber != null) ViewModel.SerialNumber = serialNumber;
            return serialNumber;
        }

        /// <summary>
        /// While the prompt is open, OnScannedBarcode and OnScannedRfids push scanned text into
        /// _scannablePrompt according to the scan type it is waiting for.
        /// </summary>
        private async Task<string> PromptScannableText(PromptConfig config, Scanner.ScanType scanType)
        {
            _layerShowing = true;
            var result = await _scannablePrompt.PromptAsync(config, scanType);
            _layerShowing = false;

            if (result.Ok) return result.Text;

            return null;
        }

        /// <summary>
        /// Asks for a new meter level and returns it only when the view model accepted it. Cancel,
        /// empty text or a rejected value all return null, so callers keep the old cell value.
        /// </summary>
        private async Task<string> UpdateMeterLevel()
        {
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.MeterLevelConfig(null, ViewModel.MeterLevel));

            if (result.Ok && !string.IsNullOrEmpty(result.Text))
            {
                if (await TryUpdateMeter(result.Text))
                    return result.Text;
            }

            return null;
        }

        /// <summary>
        /// The view model decides whether the text is valid, and its failure is shown as "enter a
        /// valid number". On success, the meter level is written into the view model and the
        /// MeterLevel cell. IsBusy is cleared on both paths.
        /// </summary>
        private async Task<bool> TryUpdateMeter(string newMeterLevel)
        {
            ViewModel.IsBusy = true;
            if (await ViewModel.UpdateMeterLevel(newMeterLevel))
            {
                ViewModel.MeterLevel = newMeterLevel;
                SetCellValue(ItemDetailCellType.MeterLevel, newMeterLevel);

                ViewModel.IsBusy = false;
                ShowToast($"Updated Meter Level: {newMeterLevel}", "Meter Level Updated");
                return true;
            }

            await DisplayAlert("Invalid Entry", "Please enter a valid number.", "OK");
            ViewModel.IsBusy = false;
            return false;
        }

		/// <summary>
		/// Quantity view models first need a from-location and owner for the move, so they go
		/// through ProcessItem. Any other item goes straight to FinishAddingMoveTicket with
		/// quantity 1.
		/// </summary>
		private async Task AddToMoveTicket(Guid id, ItemType itemType, int quantity = 1)
		{
		    if (ViewModel is QuantityItemViewModel)
		    {
                var viewModel = (QuantityItemViewModel)ViewModel;
		        var fromId = viewModel.GetMoveFromId();
		        var fromName = viewModel.GetMoveFromName();

		        await ProcessItem(quantity, false, fromId, fromName); //This is Move Ticket IsTransfer needs to be false
            }
            else
            {
                await FinishAddingMoveTicket(id, itemType, quantity);
            }
		}

		/// <summary>
		/// Same split as AddToMoveTicket, with transfer-specific from values and isTransfer set to
		/// true.
		/// </summary>
		private async Task AddToTransferTicket(Guid id, ItemType itemType, int quantity = 1)
		{
		    if (ViewModel is QuantityItemViewModel)
		    {
		        var viewModel = (QuantityItemViewModel)ViewModel;
		        var fromId = viewModel.GetTransferFromId();
		        var fromName = viewModel.GetTransferFromName();

		        await ProcessItem(quantity, true, fromId, fromName); //This is Transfer Ticket IsTransfer needs to be true
            }
            else
		    {
		        await FinishAddingTransferTicket(id, itemType, quantity);
		    }
		}

	    /// <summary>
	    /// Quantity view models go through ProcessExpressItem with the express ticket's id and
	    /// name. Other items are added directly with quantity 1.
	    /// </summary>
	    private async Task AddToExpressCheckIn(Guid id, ItemType itemType, int quantity = 1)
	    {
	        if (ViewModel is QuantityItemViewModel)
	        {
	            var viewModel = (QuantityItemViewModel) ViewModel;
	            var assignedToId = viewModel.GetExpressTicket();
	            var assignedToName = viewModel.GetExpressTicketName();

	            await ProcessExpressItem(quantity, true, assignedToId, assignedToName); //IsExpressCheckIn needs to be true
	        }
	        else
	        {
	            await FinishAddingExpressCheckInTicket(id, itemType, quantity);
	        }
	    }

	    private async Task AddToExpressCheckOut(Guid id, ItemType itemType, int quantity = 1)
	    {
	        if (ViewModel is QuantityItemViewModel)
	        {
	            var viewModel = (QuantityItemViewModel)ViewModel;
	            var assignedToId = viewModel.GetExpressTicket();
	            var assignedToName = viewModel.GetExpressTicketName();

	            await ProcessExpressItem(quantity, false, assignedToId, assignedToName); //IsExpressCheckIn needs to be false
	        }
	        else
	        {
	            await FinishAddingExpressCheckOutTicket(id, itemType, quantity);
	        }
	    }

        /// <summary>
        /// Settles where a quantity item comes from before asking for quantity. A known but
        /// implicit from-location must be confirmed. A missing or unconfirmed one sends the user to
        /// a selection page, and the rest of the flow resumes in that page's SelectedAssignment
        /// handler.
        /// </summary>
        private async Task ProcessItem(int quantity, bool isTransfer, Guid? fromId = null, string fromName = null)
		{
		    var viewModel = (QuantityItemViewModel) ViewModel;

		    var hasExplicitFrom = viewModel.GetHasExplicitFrom(isTransfer);
		    // Example: fromId is set but hasExplicitFrom is false, so the user is asked to
		    // confirm. "Yes" marks the from-location explicit and goes straight to
		    // CheckForMultipleOwners. "No" leaves it implicit, so the selection page opens.
		    if (fromId != null && !hasExplicitFrom)
		    {
		        var confirmed = await ConfirmImplicitFrom(isTransfer, viewModel);
		        if (confirmed)
		        {
		            hasExplicitFrom = true;
		            viewModel.SetHasExplicitFrom(isTransfer, hasExplicitFrom);
		        }
		    }

		    if (fromId == null || !hasExplicitFrom)
            { 
				if (AppInfo.IsNavigationAvailable())
				{
				    // The handler is attached after the push, and it runs later, after this method
				    // has already returned and released the navigation lock.
				    var page = new Pages.Transfer.QuantityAssignmentSelectPage(ViewModel.ItemId, ViewModel.ItemType, isTransfer);
					await Navigation.PushAsync(page);

					page.SelectedAssignment += async (sender2, a) =>
				    {
				        fromId = a.Id;
				        fromName = a.Name;

				        // UpdateFrom takes a one-letter kind: "E" when the chosen assignment is an
				        // employee, "L" for every other location type.
				        var type = a.LocationType == "Employee" ? "E" : "L";

                        await ViewModel.UpdateFrom(fromId.Value, fromName, type, isTransfer);

                        // Marks the from-location explicit so the next add of this item skips the
                        // confirm prompt.
                        viewModel.SetHasExplicitFrom(isTransfer, true);
                        
                        await CheckForMultipleOwners(viewModel, quantity, isTransfer, fromId, fromName);
                    };

					AppInfo.FinishedNavProcess();
				}
			}
            else
            {
                await CheckForMultipleOwners(viewModel, quantity, isTransfer, fromId, fromName);
            }
        }

	    /// <summary>
	    /// Like ProcessItem, but for express tickets: no confirm step. The selection page opens
	    /// only when there is no assigned id, and its handler records the id and quantity on the
	    /// view model before checking owners.
	    /// </summary>
	    private async Task ProcessExpressItem(int quantity, bool isExpressCheckIn, Guid? assignedToId = null, string assignedToName = null)
	    {
	        var viewModel = (QuantityItemViewModel) ViewModel;

	        if (assignedToId == null)
	        { 
	            if (AppInfo.IsNavigationAvailable())
	            {
	                var page = new Pages.Transfer.QuantityAssignmentSelectPage(ViewModel.ItemId, ViewModel.ItemType, isExpressCheckIn);
	                await Navigation.PushAsync(page);

	                page.SelectedAssignment += async (sender2, a) =>
	                {
	                    assignedToId = a.Id;

	                    ViewModel.UpdateExpressItem(assignedToId.Value, quantity);

	                    await CheckForExpressMultipleOwners(viewModel, quantity, isExpressCheckIn, assignedToId, assignedToName);
	                };

	                AppInfo.FinishedNavProcess();
	            }
	        }
	        else
	        {
	            await CheckForExpressMultipleOwners(viewModel, quantity, isExpressCheckIn, assignedToId, assignedToName);
	        }
	    }

        /// <summary>
        /// Returns true only when the user answers "Yes".
        /// </summary>
        private async Task<bool> ConfirmImplicitFrom(bool isTransfer, QuantityItemViewModel viewModel)
        {
            return await DisplayAlert($"Confirm FROM location?", $"Is this item coming from {viewModel.GetFromName(isTransfer)}", "Yes", "No");
        }

        /// <summary>
        /// Asks for a quantity when the item has one owner at the given location. When it has
        /// several, the user picks one on an ownership page, whose chosen quantity and InvKeyHash
        /// are passed on. With a null assignedToId the owner check is skipped, and the quantity
        /// prompt path is taken.
        /// </summary>
        private async Task CheckForMultipleOwners(QuantityItemViewModel viewModel, int quantity, bool isTransfer, Guid? assignedToId = null, string assignedToName = null)
		{
		    var multipleOwners = false;

		    if (assignedToId != null)
		    {
		       multipleOwners = await viewModel.HasMultipleOwners(assignedToId.Value);
		    }

            if (multipleOwners == false)
			{
				_layerShowing = true;

				// Prompts starting at the passed quantity. Cancel ends the flow without adding
				// anything.
				var quantityResult = await QuantityPromptHelper.GetQuantity(this, quantity);
				_layerShowing = false;

				if (quantityResult.OkPressed)
				{
					quantity = quantityResult.Value;

				    if (isTransfer)
				    {
				        await FinishAddingTransferTicket(viewModel.ItemId, viewModel.ItemType, quantity,
				            assignedToId: assignedToId, assignedToName: assignedToName);
                    }
				    else
				    {
				        await FinishAddingMoveTicket(viewModel.ItemId, viewModel.ItemType, quantity,
				            assignedToId: assignedToId, assignedToName: assignedToName);
				    }
				}
			}
			else
			{
				//Navigate to the ownership page and force the user to select the owner
				if (AppInfo.IsNavigationAvailable())
				{
				    var type = isTransfer ? "Transfer Ticket" : "Move Ticket";
				    // assignedToId.Value cannot fail here: multipleOwners becomes true only when
				    // assignedToId is not null.
				    var page = new QuantityOwnershipSelectPage(ViewModel.ItemId, assignedToId.Value, type);
					await Navigation.PushAsync(page);

					// The ownership page's chosen quantity replaces the quantity passed in, and
					// its InvKeyHash identifies which owner's stock is used.
					page.SelectedQuantityOwnership += async (sender2, a) =>
				    {
				        if (isTransfer)
				        {
				            await FinishAddingTransferTicket(ViewModel.ItemId, ViewModel.ItemType, a.ChosenQuantity,
				                a.InvKeyHash, assignedToId, assignedToName);
                        }
				        else
				        {
				            await FinishAddingMoveTicket(ViewModel.ItemId, ViewModel.ItemType, a.ChosenQuantity,
				                a.InvKeyHash, assignedToId, assignedToName);
				        }
				    };

					AppInfo.FinishedNavProcess();
				}
			}
		}

	    /// <summary>
	    /// Express version of CheckForMultipleOwners. The same owner check and quantity prompt lead
	    /// to the express check-in or check-out finish, and the ticket type text shown on the
	    /// ownership page changes to match.
	    /// </summary>
	    private async Task CheckForExpressMultipleOwners(QuantityItemViewModel viewModel, int quantity, bool isExpressCheckIn, Guid? assignedToId = null, string assignedToName = null)
	    {
	        var multipleOwners = false;

	        if (assignedToId != null)
	        {
	            multipleOwners = await viewModel.HasMultipleOwners(assignedToId.Value);
	        }

	        if (multipleOwners == false)
	        {
	            _layerShowing = true;

	            var quantityResult = await QuantityPromptHelper.GetQuantity(this, quantity);
	            _layerShowing = false;

	            if (quantityResult.OkPressed)
	            {
	                quantity = quantityResult.Value;

	                if (isExpressCheckIn)
	                {
	                    await FinishAddingExpressCheckInTicket(viewModel.ItemId, viewModel.ItemType, quantity,
	                        assignedToId: assignedToId, assignedToName: assignedToName);
	                }
	                else
	                {
	                    await FinishAddingExpressCheckOutTicket(viewModel.ItemId, viewModel.ItemType, quantity,
	                        assignedToId: assignedToId, assignedToName: assignedToName);
	                }
	            }
	        }
	        else
	        {
	            //Navigate to the ownership page and force the user to select the owner
	            if (AppInfo.IsNavigationAvailable())
	            {
	                var type = isExpressCheckIn ? "Express Check In Ticket" : "Express Check Out Ticket";
	                var page = new QuantityOwnershipSelectPage(ViewModel.ItemId, assignedToId.Value, type);
	                await Navigation.PushAsync(page);

	                page.SelectedQuantityOwnership += async (sender2, a) =>
	                {
	                    if (isExpressCheckIn)
	                    {
	                        await FinishAddingExpressCheckInTicket(ViewModel.ItemId, ViewModel.ItemType, a.ChosenQuantity,
                                a.InvKeyHash, assignedToId, assignedToName);
	                    }
	                    else
	                    {
	                        await FinishAddingExpressCheckOutTicket(ViewModel.ItemId, ViewModel.ItemType, a.ChosenQuantity,
                                a.InvKeyHash, assignedToId, assignedToName);
	                    }
	                };

	                AppInfo.FinishedNavProcess();
	            }
	        }
	    }


		/// <summary>
		/// Final step for every move ticket path. A unique item or kit already on the move ticket
		/// is refused with a toast. Otherwise the view model adds it, and the result is reported.
		/// </summary>
		private async Task FinishAddingMoveTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
		{
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if (ViewModel.UniqueItemExistsOnMoveTicket(id))
                {
                    ShowToast("Item Has Already Been Added");
                    return;
                }
            }

            // The three prompt callbacks let the view model ask the user mid-add about
            // certification issues, a meter reading or a do-not-transfer flag.
            var added = await ViewModel.AddToMoveTicket(id, itemType, quantity, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer, invKeyHash, assignedToId: assignedToId, assignedToName: assignedToName);
		    
		    // added is a nullable bool: null shows nothing, true shows a success toast, and false
		    // shows a failure alert.
		    if (added != null)
		    {
		        if (added == true)
		        {
		            ShowToast("Item Added to Move Ticket", "Item Added");
                }
		        else
                {
		            await DisplayAlert("Failed to add to Move Ticket", null, "OK");
		        }
		    }
		}

		/// <summary>
		/// Same as FinishAddingMoveTicket but against the transfer ticket. Its toasts pass 3 as an
		/// extra argument.
		/// </summary>
		private async Task FinishAddingTransferTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
		{
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if(ViewModel.UniqueItemExistsOnTransferTicket(id))
                {
                    ShowToast("Item Has Already Been Added", null, 3);
                    return;
                }
            }

            var added = await ViewModel.AddToTransferTicket(id, itemType, quantity, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer, invKeyHash, assignedToId: assignedToId, assignedToName: assignedToName);
		    
		    if (added != null)
		    {
		        if (added == true)
		        {
		            ShowToast("Item Added to Transfer Ticket", "Item Added", 3);
                }
		        else
                {
		            await DisplayAlert("Failed to add to Transfer Ticket", null, "OK");
		        }
		    }
		}

	    /// <summary>
	    /// Express check-out finish. The duplicate check for unique items and kits uses the express
	    /// ticket.
	    /// </summary>
	    private async Task FinishAddingExpressCheckOutTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
	    {
	        if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
	        {
	            if (ViewModel.UniqueItemExistsOnExpressTicket(id))
	            {
	                ShowToast("Item Has Already Been Added");
	                return;
	            }
	        }

	        // The ticket id used here always comes from the view model, whatever the caller passed
	        // in assignedToId.
	        assignedToId = ViewModel.GetExpressTicket();

	        // The express add takes only certification prompting. invKeyHash and assignedToName
	        // are not passed on.
	        var added = await ViewModel.AddToExpressTicket(id, itemType, quantity, true, assignedToId, PromptIgnoreCertificationIssues);

            if (added != null)
	        {
	            if (added == true)
	            {
	                ShowToast("Item Added to Express Check Out Ticket", "Item Added");
                }
	            else
                {
                    await DisplayAlert("Failed to add to Express Check Out Ticket", null, "OK");
	            }
	        }
	    }

	    /// <summary>
	    /// Express check-in finish. It passes the caller's assignedToId through unchanged to the
	    /// view model.
	    /// </summary>
	    private async Task FinishAddingExpressCheckInTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
	    {
	        if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
	        {
	            if (ViewModel.UniqueItemExistsOnExpressTicket(id))
	            {
	                ShowToast("Item Has Already Been Added");
	                return;
	            }
	        }

	        var added = await ViewModel.AddToExpressTicket(id, itemType, quantity, true, assignedToId, PromptIgnoreCertificationIssues);

	        if (added != null)
	        {
	            if (added == true)
	            {
	                ShowToast("Item Added to Express Check In Ticket", "Item Added");
                }
	            else
                {
	                await DisplayAlert("Failed to add to Express Check In Ticket", null, "OK");
	            }
	        }
	    }

        /// <summary>
        /// Binds the list and header to the view model and wires scanner events. Bindings are by
        /// property name, so they follow whichever view model is the current BindingContext,
        /// including one set later by Init.
        /// </summary>
        protected override void InitBindings()
        {
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ItemDetailViewModel.Sections));
            _listView.SetBinding(VisualElement.HeightRequestProperty, nameof(ItemDetailViewModel.ListHeight));
            _listView.ItemSelected += OnSelectedItemChanged;

            _toolHeader.SetBinding(ToolDetailHeader.ItemLabelProperty, nameof(ItemDetailViewModel.ItemTitle));
            _toolHeader.SetBinding(ToolDetailHeader.ManufacturerModelLabelProperty, nameof(ItemDetailViewModel.ManufacturerModel));
            // The converter puts "Item: " before the item number, and setIfNull makes the label
            // show even when the number is null.
            _toolHeader.SetBinding(ToolDetailHeader.CategoryLabelProperty, nameof(ItemDetailViewModel.Number), converter: new TextBindingConverter("Item: ", setIfNull: true));
            _toolHeader.SetBinding(ToolDetailHeader.ImageURLProperty, nameof(ItemDetailViewModel.ImageUrl));
            // The header badge is shown for retired items.
            _toolHeader.SetBinding(ToolDetailHeader.BadgeVisibleProperty, nameof(ItemDetailViewModel.Retired));

            if (_allowImageEdit)
            {
                _toolHeader.SetBinding(ToolDetailHeader.OverlayImageURLProperty, nameof(ItemDetailViewModel.OverlayImageUrl));
                _toolHeader.SetBinding(ToolDetailHeader.OverlayImageVisibleProperty, nameof(ItemDetailViewModel.IsEditing));

                // A tap opens the camera only in edit mode on a device with a camera. Without a
                // camera it shows an error whether or not editing is on.
                _toolHeader.ImageTapped += (s, e) =>
                    {
                        if (ViewModel.HasCamera)
                        {
                            if (ViewModel.IsEditing)
                            {
                                Device.BeginInvokeOnMainThread(async () => await ShowImageActions());
                            }
                        }
                        else
                        {
                            ShowAlert("Cannot scan items as this device does not have a camera", "Error");
                        }
                    };
            }

            // The listener is started in OnAppearing and stopped in OnDisappearing, so these
            // handlers fire only while the page is visible.
            _scannerListener.BarcodeScanned += OnScannedBarcode;
            _scannerListener.RfidsScanned += OnScannedRfids;
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
        }

        /// <summary>
        /// In edit mode a tapped row opens its editor through GotoItem. Outside edit mode, only a
        /// linked row on a kit navigates, to that member item.
        /// </summary>
        private async void OnSelectedItemChanged(object sender, SelectedItemChangedEventArgs args)
        {
            var item = ((ListView)sender).SelectedItem as BaseCellModel;
            if(item == null) return;

            if (ViewModel.IsEditing)
            {
                await GotoItem(item);
            }
            else if (item is ItemDetailLinkedCellModel model && ViewModel.ItemType == ItemType.Kit)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new ItemDetailPage(model.Id, model.Type));

                    AppInfo.FinishedNavProcess();
                }
            }

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Hardware barcodes are used only to fill an open barcode prompt. Blank scans are ignored.
        /// </summary>
        private async void OnScannedBarcode(object sender, Scanner.ScannedBarcodeEventArgs e)
        {
            if (_scannablePrompt.IsPromptingForBarcode && !string.IsNullOrWhiteSpace(e.Barcode))
                await _scannablePrompt.SetText(e.Barcode);
        }

        /// <summary>
        /// Fills an open RFID prompt when exactly one tag is read. Example: two tags read at once
        /// raise "Multiple RFID tags found" and fill nothing. An open barcode prompt ignores RFID
        /// reads.
        /// </summary>
        private async void OnScannedRfids(object sender, Scanner.ScannedRfIdsEventArgs e)
        {
           if (_scannablePrompt.IsPromptingForBarcode) return;

           var rfids = e.Rfids;

           if (rfids != null && rfids.Any())
           {
                if (rfids.Count() == 1)
                {
                    var rfid = rfids.First();
                    if (_scannablePrompt.IsPromptingForRfid)
                        await _scannablePrompt.SetText(rfid);
                }
                else
                {
                    // Posted to the main thread because scanner events may arrive elsewhere.
                    Device.BeginInvokeOnMainThread(async () => await DisplayAlert("Error","Multiple RFID tags found, please try again.","OK"));
                } 
            }
        }

        /// <summary>
        /// The listener is stopped while the alert is raised and then started again.
        /// </summary>
        private void OnNoScanResults(object sender, Scanner.ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            _scannerListener.Start();
        }

        /// <summary>
        /// Replaces the shown item with a scanned one, but only when nothing is layered over the
        /// page, editing is off and navigation to new items is allowed. The first scanned item is
        /// used, and scanning the item already shown does nothing.
        /// </summary>
        private void OnScannedSingleItem(object sender, Scanner.ItemsScannedEventArgs e)
        {
            if (_layerShowing || ViewModel.IsEditing || !_allowNavToNewItem) return;

            var id = e.Items.First().Id;
            if (_id == id) return;

            _id = id;
            _itemType = e.Items.First().ItemTypeName.ToItemType();

            // Detaches the old view model before Init builds the new one. Otherwise the old view
            // model's events would still call this page.
            ViewModel.ShouldOpenBarcodeScanner -= OpenBarcodeScanner;
            ViewModel.FinishedRefreshing -= FinishedRefreshing;

            // Init and Refresh run on the main thread because they replace BindingContext and
            // reload the bound UI.
            Device.BeginInvokeOnMainThread(async () => { Init(); await ViewModel.Refresh(); });
        }

        /// <summary>
        /// Each branch runs only on a real change of state, so calling with the current mode does
        /// not add toolbar items twice. The view model's flag and cell edit mode are updated either
        /// way.
        /// </summary>
        private void SetEditMode(bool editMode)
        {
            if (editMode && !ViewModel.IsEditing)
            {
                ToolbarItems.Remove(_actionToolbarItem);
                ToolbarItems.Add(_cancelEditToolbarItem);
                ToolbarItems.Add(_saveEditToolbarItem);

                // Keyboard wedge mode is on only while editing and is switched off when edit mode
                // ends.
                _scannerListener.UseAsKeyboardWedge = true;
            }
            else if (!editMode && ViewModel.IsEditing)
            {
                ToolbarItems.Remove(_cancelEditToolbarItem);
                ToolbarItems.Remove(_saveEditToolbarItem);
                ToolbarItems.Add(_actionToolbarItem);

                _scannerListener.UseAsKeyboardWedge = false;
            }

            ViewModel.IsEditing = editMode;
            ViewModel.SetCellsEditMode(editMode);
            _toolHeader.SetImageTapEnabled(_allowImageEdit);
        }

        /// <summary>
        /// Opens the editor for a tapped form row by cell type. Text editors keep the old value on
        /// cancel through ??. A kit's linked row shows kit actions in edit mode, or opens the
        /// member item otherwise.
        /// </summary>
        public async Task GotoItem(BaseCellModel item)
        {
            if (item is FormRowViewCellModel model)
            {
                switch (model.ItemCellType)
                {
                    case ItemDetailCellType.Barcode:
                        model.Value = await ChangeBarcode() ?? model.Value;
                        break;
                    case ItemDetailCellType.Rfid:
                        model.Value = await ChangeRfid() ?? model.Value;
                        break;
                    case ItemDetailCellType.Serial:
                        model.Value = await ChangeSerialNumber() ?? model.Value;
                        break;
                    case ItemDetailCellType.Status:
                        if (!AppInfo.IsNavigationAvailable()) break;

                        // _layerShowing stays true until the status page reports Closed, so scans
                        // are ignored while it is open.
                        _layerShowing = true;
                        var statusPage = new StatusListingPage(_id, ViewModel.ItemType);

                        // Also makes OnAppearing skip its refresh when the status page closes.
                        _isSelectingStatus = true;
                        statusPage.StatusChosen += (s, e) =>
                        {
                            ViewModel.Status = e.Value;
                            SetCellValue(ItemDetailCellType.Status, e.Value);
                            ShowToast("Items Status has been updated", "Status Updated");
                        };
                        statusPage.Closed += (s, e) => _layerShowing = false;

                        await NavigateTo(statusPage, false);

                        AppInfo.FinishedNavProcess();
                        break;
                    case ItemDetailCellType.ResponsibleParty:
                        SelectResponsibleParty();
                        break;
                    case ItemDetailCellType.MeterLevel:
                        // The flag covers the meter prompt and any invalid-value alert inside
                        // UpdateMeterLevel.
                        _layerShowing = true;
                        model.Value = await UpdateMeterLevel() ?? model.Value;
                        _layerShowing = false;
                        break;
                }
            }

            if (item is ItemDetailLinkedCellModel cellModel && ViewModel.ItemType == ItemType.Kit)
            {
                if (ViewModel.IsEditing)
                {
                    await ShowKitActions(cellModel.Id, cellModel.Value.ToItemType(), cellModel.IsTransferable);
                }
                else if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new ItemDetailPage(cellModel.Id, cellModel.Type));

                    AppInfo.FinishedNavProcess();
                }
            }
        }

        /// <summary>
        /// Shows the view model's linked actions for a kit member and runs the chosen one. Only
        /// AddToTransfer and ViewDetails have handling here.
        /// </summary>
        private async Task ShowKitActions(Guid id, ItemType itemType, bool transferable)
        {
            var actions = ViewModel.LinkedActions.Select(x => x.ToEnumText()).ToList();

            if (transferable == false)
            {
                // For a member that is not transferable, the entry at index 1 of the linked
                // actions list is dropped before the sheet is shown.
                actions.RemoveAt(1);
            }

            var actionText = await DisplayActionSheet(null, "Cancel", null, actions.ToArray());
            // The parse result is not checked. An unparsed choice leaves action at its default
            // value, and the switch runs whatever case matches that value.
            Enum.TryParse(actionText.RemoveSpaces(), out ItemDetailPageAction action);
            switch (action)
            {
                case ItemDetailPageAction.AddToTransfer:
                    await AddToTransferTicket(id, itemType);
                    break;
                case ItemDetailPageAction.ViewDetails:
                    if (AppInfo.IsNavigationAvailable())
                    {
                        await NavigateTo(new ItemDetailPage(id, itemType));

                        AppInfo.FinishedNavProcess();
                    }
                    break;
            }
        }

        /// <summary>
        /// Pushes an employee picker. The chosen employee's id and name go into the view model and
        /// the ResponsibleParty cell.
        /// </summary>
        private async void SelectResponsibleParty()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var fromEmployeeSelection = new EmployeeSearchSelectionPage(EmployeeListingType.TicketSelection);

                fromEmployeeSelection.Title = "Select Responsible Party";

                fromEmployeeSelection.SelectedEmployee += (sender, args) =>
                {
                    ViewModel.ResponsiblePartyId = args.Id;
                    ViewModel.ResponsiblePartyName = args.Name;
                    SetCellValue(ItemDetailCellType.ResponsibleParty, args.Name);
                    ShowToast("Responsible Party has been updated", "Responsible Party Updated");
                };

                // Set so the return from the picker does not refresh over the chosen responsible
                // party.
                _isSelectingResponsibleParty = true;
                await NavigateTo(fromEmployeeSelection, true);

                AppInfo.FinishedNavProcess();
            }
        }

        private async void ViewAttachments()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new AttachmentListingPage(ViewModel.ItemId, false));

                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Discards edits through the view model while busy is shown, then leaves edit mode.
        /// </summary>
        private async void CancelEdit()
        {
            ViewModel.IsBusy = true;
            await ViewModel.CancelEditChanges();
            ViewModel.IsBusy = false;

            SetEditMode(false);
        }

        /// <summary>
        /// Saves the item and then the image, one after the other. The image save runs even when
        /// the item save failed. The toast reports full success, an item failure (whatever the
        /// image result) or only an image failure. Edit mode ends in every case.
        /// </summary>
        private async void SaveEdit()
        {
            ViewModel.IsBusy = true;

            var itemSuccess = await ViewModel.SaveItem();
            var imageSuccess = await ViewModel.SaveImage();

            ViewModel.IsBusy = false;
            if (itemSuccess && imageSuccess)
                ShowToast("Item saved");
            else if(!itemSuccess)
                ShowToast("Item failed to save, try again");
            else
                ShowToast("Image failed to save, try again");

            SetEditMode(false);
        }

        private async void NavToKitItem(Guid itemId, ItemType itemType)
        {
            await NavigateTo(new ItemDetailPage(itemId, itemType));
        }

        /// <summary>
        /// Refreshes on every appearance except the one right after returning from barcode scanning,
        /// status selection or responsible party selection. The flags are cleared together, so the
        /// next appearance refreshes again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (_isBarcodeScanning || _isSelectingStatus || _isSelectingResponsibleParty)
            {
                _isBarcodeScanning = false;
                _isSelectingStatus = false;
                _isSelectingResponsibleParty = false;
            }
            else
            {
                await ViewModel.Refresh();
            }

            // The scanner is started on every appearance, whether or not a refresh ran.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Stops hardware scans from reaching this page while another page is on top.
            _scannerListener.Stop();
        }

        /// <summary>
        /// Adds this item to the pick ticket line given at construction, in order: refuse duplicate
        /// unique items, confirm the substitution, ask quantity for quantity or material items,
        /// add, then update line status. Declining or cancelling any step returns with nothing
        /// added.
        /// </summary>
        private async Task AddToPickTicket(Guid id, ItemType type)
        {
            var quantity = 1;
            var added = 0;

            if(await CheckForDuplicateUniqueItems(id, type)) return;

            if(await ShowSubstituteWarning() == false) return;

            if (type == ItemType.QuantityItem || type == ItemType.MaterialItem)
            {
                // Example: the user enters 3, the view model returns how many it added, and a
                // result of 3 leads to "3 items added to cart".
                var quantityResult = await QuantityPromptHelper.GetQuantity(this, 1);
                if (quantityResult.OkPressed)
                {
                    quantity = quantityResult.Value;

                    added = await ViewModel.AddItemsToPickTicketModel(id, type, quantity, _ticketId, _toPickLineId);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Unique items and kits are added with quantity 1 and no prompt.
                added = await ViewModel.AddItemsToPickTicketModel(id, type, quantity, _ticketId, _toPickLineId);
            }

            // The status update and toast happen only when the view model reports at least one
            // added item.
            if (added > 0)
            {
                 await ViewModel.SetPickedTicketModelStatus(_ticketId, _toPickLineId, DataModels.PickItemStatus.All, _modelId);

                 ShowPickTicketAddSuccessToast(added);
            }
        }

        /// <summary>
        /// Picks singular or plural text: 1 gives "1 item added to cart", 2 gives "2 items added to
        /// cart".
        /// </summary>
        private void ShowPickTicketAddSuccessToast(int quantity)
        {
            ShowToast(quantity > 1
                    ? $"{quantity} items added to cart"
                    : $"{quantity} item added to cart", "Success!", 5);
        }

        /// <summary>
        /// Reloads the pick ticket, then reports whether a unique item is already picked on it.
        /// Kits and quantity types never count as duplicates. The loop scans every entry, even
        /// after a match.
        /// </summary>
        private async Task<bool> CheckForDuplicateUniqueItems(Guid itemId, ItemType type)
        {
            var dupFound = false;

            await ViewModel.GetPickTicketModel(_ticketId);

            foreach (var item in ViewModel.PickTicketAllItems)
            {
                if (type == ItemType.UniqueItem)
                {
                    if (itemId == item.SelectedToolItemId)
                    {
                        dupFound = true;
                    }
                }
            }

            if (dupFound)
            {
                ShowAlert("The tool selected has already been picked for this ticket.", "Duplicate tool");
            }

            return dupFound;
        }

        /// <summary>
        /// Returns true only when the user chooses "Yes" to substitute this item for the selected
        /// line.
        /// </summary>
        private async Task<bool> ShowSubstituteWarning()
        {
            return await DisplayAlert("Substitute Item", "Item does not match selected line. Do you want to substitute with this item ?", "Yes", "No");
        }
    }
}
