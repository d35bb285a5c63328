/*
 * Handles taps on items in a listing by building an action sheet. Its options depend on the page
 * context given to the constructor, the permissions on the bound ToolListingViewModel and the item
 * type, and the chosen option is routed to a ticket, meter, status or detail flow. When
 * IsFromReqPage is true the sheet is skipped, and the tapped item is raised through SelectedItems
 * with a requested quantity instead. Move, transfer and express flows share one path: material
 * items prompt for a quantity, quantity items first resolve a source or assignee and check for
 * multiple owners, and other types go straight to the FinishAdding methods. Several steps push a
 * selection page and continue inside that page's event handler, so the awaiting method returns
 * before the user picks anything.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Pages.Transfer;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Stock.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;
using ItemType = GARMEVIO.Mobile.Core.ViewModels.ItemType;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Derived pages must set a ToolListingViewModel as the binding context before any item is
    /// tapped, because most actions below dereference ViewModel directly.
    /// </summary>
    public abstract class ItemListingPage : BaseListingPage
    {
        private ToolService _toolService;

        private bool _isFromReqPage;
        /// <summary>
        /// Raises a property change only when the value actually changes. While true, GotoItem
        /// bypasses the action sheet and hands the tapped item to ActionReqTicket.
        /// </summary>
        public bool IsFromReqPage
        {
            set
            {
                if (_isFromReqPage == value)
                    return;

                _isFromReqPage = value;
                OnPropertyChanged();
            }
            get => _isFromReqPage;
        }

        /// <summary>
        /// Raised by ActionReqTicket with a one-item list each time a request quantity is accepted,
        /// whether it was prompted for or accepted automatically.
        /// </summary>
        public event EventHandler<SelectedItemListEventArgs> SelectedItems;

        /// <summary>
        /// These context values are fixed at construction. They decide which actions are offered,
        /// and they are passed unchanged to ItemDetailPage so the detail page works in the same
        /// context.
        /// </summary>
        private readonly bool _isExpressCheckIn;
        private readonly string _pageName;
        /// <summary>
        /// Together with _toPickLineId and _modelId, identifies the pick ticket line that the pick
        /// flow adds to and updates.
        /// </summary>
        private readonly Guid _ticketId;
        private readonly Guid _toPickLineId;
        private readonly Guid _modelId;
        private readonly IItemSearchCustomizer _customizer;

        #region Private data
        private IDataRepository _dataRepository;
        private IItemsService _itemsService;
        #endregion

        /// <summary>
        /// The repository, items service and tool service are resolved here, so their registrations
        /// must exist before any derived page is created. With the default empty page name, only
        /// the generic move, transfer, meter, status and detail options can appear.
        /// </summary>
        protected ItemListingPage(
            bool isExpressCheckIn = false,
            string pageName = "",
            Guid ticketId = default,
            Guid toPickLineId = default,
            Guid modelId = default,
            IItemSearchCustomizer customizer = null)
        {
            _dataRepository = Resolver.Resolve<IDataRepository>();
            // Unlike the other two dependencies, the items service is resolved through
            // AppInfo.CoreApiService rather than the XLabs Resolver.
            _itemsService = AppInfo.CoreApiService.Resolve<IItemsService>();
            _toolService = Resolver.Resolve<ToolService>();

            _isExpressCheckIn = isExpressCheckIn;
            _pageName = pageName;
            _ticketId = ticketId;
            _toPickLineId = toPickLineId;
            _modelId = modelId;
            _customizer = customizer;
        }

        /// <summary>
        /// The as-cast gives null if the binding context is any other type.
        /// </summary>
        private ToolListingViewModel ViewModel => BindingContext as ToolListingViewModel;

        #region Event Handlers
        /// <summary>
        /// An async void override, so callers cannot await it and cannot observe when the chosen
        /// action finishes.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel cellModel)
        {
            if (IsFromReqPage == false)
            {
                var actions = new List<string>();

                // "Express" offers exactly one express option, picked by _isExpressCheckIn.
                // "PickTicket" offers only the pick option. Any other page name falls through to
                // the permission-based move and transfer options.
                if (!string.IsNullOrEmpty(_pageName) && _pageName == "Express")
                {
                    if (_isExpressCheckIn)
                        actions.Add("Add to Express Check In Ticket");
                    else
                        actions.Add("Add to Express Check Out Ticket");
                }
                else if (!string.IsNullOrEmpty(_pageName) && _pageName == "PickTicket")
                {
                    actions.Add("Add to Pick Ticket");
                }
                else if ((ViewModel.CanUserMoveTicket && !ViewModel.WarehouseMenuActive) ||
                         (ViewModel.CanUserTransferTicket && ViewModel.WarehouseMenuActive))
                {
                    if (ViewModel.CanUserMoveTicket && !ViewModel.WarehouseMenuActive)
                        actions.Add("Add to Move Ticket");
                    // only show the option if the user can actually do something with this item type.  ..  Ie: if the button clicked is on the front page and move only - don't show transfer ticket
                    // neither this page nor the ticket pages handle this configuration very well.
                    actions.Add("Add to Transfer Ticket");
                }
                // Update meter option only show for unique items and does not show for pick ticket page
                if (_pageName != "PickTicket" && cellModel.Value.ToItemType() == ItemType.UniqueItem)
                {
                    if (ViewModel.CanUserUpdateMeter)
                        actions.Add("Update Meter");

                    if (ViewModel.CanUserChangeStatus)
                        actions.Add("Change Status");
                }
                // Details are always offered
                actions.Add("View Details");

                if (_customizer != null)
                {
                    // The customizer returns a replacement list. The switch below matches exact
                    // label text, so any label a customizer adds must be handled by
                    // ProcessItemListingPageAction, or it will hit the default case.
                    actions = _customizer.FilterItemListingPageActions(actions);
                }

                // The returned string is the tapped label. Cancel, or any text not listed in the
                // switch, reaches the default case and does nothing.
                string choice = await DisplayActionSheet(null, "Cancel", null, actions.ToArray()).ConfigureAwait(true);
                var selectedChoice = choice;

                if (_customizer != null)
                {
                    // The customizer sees every choice, including a cancel. Returning true claims
                    // the choice and skips all built-in handling.
                    if (await _customizer.ProcessItemListingPageAction(selectedChoice, cellModel.Id))
                    {
                        return;
                    }
                }

                switch (choice)
                {
                    // Move Ticket
                    case "Add to Move Ticket":
                        await ActionMoveTicket(cellModel.Id, cellModel.Value.ToItemType()).ConfigureAwait(true);
                        break;

                    // Transfer Ticket
                    case "Add to Transfer Ticket":
                        await ActionTransferTicket(cellModel.Id, cellModel.Value.ToItemType()).ConfigureAwait(true);
                        break;

                    // Update meter level
                    case "Update Meter":
                        await ActionUpdateMeterLevel(cellModel.Id).ConfigureAwait(true);
                        break;

                    case "Change Status":
                        await ActionUpdateStatus(cellModel.Id).ConfigureAwait(true);
                        break;

                    // Details
                    case "View Details":
                        // Every navigation in this page is gated by AppInfo.IsNavigationAvailable
                        // and followed by AppInfo.FinishedNavProcess once the push completes. When
                        // the gate is closed, the choice is silently dropped.
                        if (AppInfo.IsNavigationAvailable())
                        {
                            // The full page context is forwarded so the detail page can offer the
                            // same ticket actions as this listing.
                            ItemDetailPage detailPage = new ItemDetailPage(cellModel.Id, cellModel.Value.ToItemType(), false, false, _isExpressCheckIn, _pageName, _ticketId, _toPickLineId, _modelId, _customizer);
                            await NavigateTo(detailPage, false, true);

                            AppInfo.FinishedNavProcess();
                        }
                        break;

                    // Express Check In
                    case "Add to Express Check In Ticket":
                        await ActionExpressCheckInTicket(cellModel.Id, cellModel.Value.ToItemType()).ConfigureAwait(true);
                        break;

                    // Express Check Out
                    case "Add to Express Check Out Ticket":
                        await ActionExpressCheckOutTicket(cellModel.Id, cellModel.Value.ToItemType()).ConfigureAwait(true);
                        break;

                    // Pick Ticket
                    case "Add to Pick Ticket":
                        await ActionPickTicket(cellModel.Id, cellModel.Value.ToItemType()).ConfigureAwait(true);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Request mode sends the display fields along so the raised item summary can be
                // shown without another lookup.
                await ActionReqTicket(cellModel.Id, cellModel.Title, cellModel.Detail, cellModel.ImageUrl, cellModel.MasterNumber).ConfigureAwait(true);
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// Material items prompt for a quantity, and cancelling adds nothing. Quantity items go
        /// through ProcessItem with the move-from location and get their quantity prompt later.
        /// Every other type, such as unique items and kits, is added with quantity 1.
        /// </summary>
        private async Task ActionMoveTicket(Guid id, ItemType type)
        {
            int quantity = 1;

            if (type == ItemType.MaterialItem)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;
                    await FinishAddingMoveTicket(id, type, quantity);
                }
            }
            else if (type == ItemType.QuantityItem)
            {
                Guid? moveFromId = ViewModel.GetMoveFromId();
                string moveFromName = ViewModel.GetMoveFromName();
                await ProcessItem(id, type, quantity, false, moveFromId, moveFromName);
            }
            else
                await FinishAddingMoveTicket(id, type, quantity);
        }

        /// <summary>
        /// The order is fixed: the duplicate check reloads the pick ticket first, then the
        /// substitute confirmation, then the quantity prompt. Declining at any step ends the flow
        /// before anything is added.
        /// </summary>
        private async Task ActionPickTicket(Guid id, ItemType type)
        {
            int quantity = 1;
            int added = 0;

            //check do not pick flag - no prompt, just don't let it go through
            if (await CheckForDuplicateUniqueItems(id, type))
                return;

            //check if show substitute warning
            if (!await ShowSubstituteWarning())
                return;

            if (type == ItemType.QuantityItem || type == ItemType.MaterialItem)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;
                    // The view model returns how many items it added. Zero skips both the status
                    // update and the toast.
                    added = await ViewModel.AddItemsToPickTicketModel(id, type, quantity, _ticketId, _toPickLineId);
                }
                else
                    return;
            }
            else
                added = await ViewModel.AddItemsToPickTicketModel(id, type, quantity, _ticketId, _toPickLineId);

            if (added > 0)
            {
                // The line status is set to All only after a successful add, scoped by ticket,
                // line and model.
                await ViewModel.SetPickedTicketModelStatus(_ticketId, _toPickLineId, DataModels.PickItemStatus.All, _modelId);
                ShowPickTicketAddSuccessToast(added);
            }
        }

        /// <summary>
        /// Picks singular or plural wording from the count. For example, 1 gives "1 item added to
        /// cart" and 3 gives "3 items added to cart". It is only called with a count above zero.
        /// </summary>
        private void ShowPickTicketAddSuccessToast(int quantity)
        {
            ShowToast(quantity > 1 ? $"{quantity} items added to cart" : $"{quantity} item added to cart", "Success!");
        }

        /// <summary>
        /// Reloads the pick ticket model for _ticketId on every call, then scans
        /// PickTicketAllItems. Only unique items are compared by SelectedToolItemId, so every other
        /// type returns false. On a match the alert is shown here, and the caller only has to stop.
        /// </summary>
        private async Task<bool> CheckForDuplicateUniqueItems(Guid itemId, ItemType type)
        {
            var dupFound = false;

            await ViewModel.GetPickTicketModel(_ticketId);
            foreach (var tool in ViewModel.PickTicketAllItems)
            {
                // loop through all Unique items and check if the selected tool exists inside all items
                if (type == ItemType.UniqueItem)
                {
                    if (itemId == tool.SelectedToolItemId)
                        dupFound = true;
                }
            }

            if (dupFound)
                ShowAlert("The tool selected has already been picked for this ticket.", "Duplicate tool");

            return dupFound;
        }

        /// <summary>
        /// Asked on every pick that passes the duplicate check. Yes returns true and lets the add
        /// continue, while No cancels it.
        /// </summary>
        private async Task<bool> ShowSubstituteWarning()
        {
            return await DisplayAlert("Substitute Item", "Item does not match selected line. Do you want to substitute with this item ?", "Yes", "No");
        }

        /// <summary>
        /// Material items differ from the move flow here. When AppInfo.IsFromSearch is true they go
        /// through ProcessItem with the transfer-from location, as quantity items do; otherwise
        /// they prompt for a quantity directly. Other types are added with quantity 1.
        /// </summary>
        private async Task ActionTransferTicket(Guid id, ItemType type)
        {
            int quantity = 1;

            if (type == ItemType.MaterialItem)
            {
                if (AppInfo.IsFromSearch())
                {
                    Guid? transferFromId = ViewModel.GetTransferFromId();
                    string transferFromName = ViewModel.GetTransferFromName();
                    await ProcessItem(id, type, quantity, true, transferFromId, transferFromName);
                }
                else
                {
                    var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                    if (response.OkPressed)
                    {
                        quantity = response.Value;
                        await FinishAddingTransferTicket(id, type, quantity);
                    }
                }
            }
            else if (type == ItemType.QuantityItem)
            {
                Guid? transferFromId = ViewModel.GetTransferFromId();
                string transferFromName = ViewModel.GetTransferFromName();
                await ProcessItem(id, type, quantity, true, transferFromId, transferFromName);
            }
            else
                await FinishAddingTransferTicket(id, type, quantity);
        }
        /// <summary>
        /// Quantity items use the view model's express ticket id and name as the assignee and pass
        /// true into ProcessExpressItem, which routes the final add to check-in.
        /// </summary>
        private async Task ActionExpressCheckInTicket(Guid id, ItemType type)
        {
            int quantity = 1;

            if (type == ItemType.MaterialItem)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;
                    await FinishAddingExpressCheckInTicket(id, type, quantity);
                }
            }
            else if (type == ItemType.QuantityItem)
            {
                Guid? transferFromId = ViewModel.GetExpressTicket();
                string transferFromName = ViewModel.GetExpressTicketName();
                await ProcessExpressItem(id, type, quantity, true, transferFromId, transferFromName);
            }
            else
                await FinishAddingExpressCheckInTicket(id, type, quantity);
        }
        /// <summary>
        /// Mirrors the check-in flow, but passes false so ProcessExpressItem and the owner check
        /// finish through FinishAddingExpressCheckOutTicket.
        /// </summary>
        private async Task ActionExpressCheckOutTicket(Guid id, ItemType type)
        {
            int quantity = 1;

            if (type == ItemType.MaterialItem)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;
                    await FinishAddingExpressCheckOutTicket(id, type, quantity);
                }
            }
            else if (type == ItemType.QuantityItem)
            {
                Guid? transferFromId = ViewModel.GetExpressTicket();
                string transferFromName = ViewModel.GetExpressTicketName();
                await ProcessExpressItem(id, type, quantity, false, transferFromId, transferFromName);
            }
            else
                await FinishAddingExpressCheckOutTicket(id, type, quantity);
        }

        /// <summary>
        /// Items sharing the tapped master id are looked up for the current organisation before any
        /// prompt. In return mode, a single match is checked through DraftReturnViewModel: a unique
        /// item gets quantity 1 without a prompt, and anything else is prompted. With zero or
        /// several matches, quantity 1 is accepted silently. Outside return mode, the user is
        /// always prompted.
        /// </summary>
        private async Task ActionReqTicket(Guid id, string title, string detail, string imageUrl, string masterNumber)
        {
            QuantityPromptResult response;
            var orgId = _dataRepository.GetSettings().OrgId;
            var items = _itemsService.GetByMasterId(orgId, id);
            if (AppInfo.IsFromReturn())
            {
                if (items.Count == 1)
                {
                    var viewModel = new DraftReturnViewModel();

                    var itemList = new List<string>
                    {
                        items[0].Number
                    };
                    // The single item's number is rescanned, and only the Type of the first result
                    // decides whether a prompt is needed.
                    var matched_items = await viewModel.GetScannedItems(itemList);
                    if (matched_items[0].Type == "UniqueItem")
                    {
                        response = new QuantityPromptResult() { OkPressed = true, Value = 1 };
                    }
                    else
                    {
                        response = await QuantityPromptHelper.GetQuantity(this, 1);
                    }
                }
                else
                {
                    response = new QuantityPromptResult() { OkPressed = true, Value = 1 };
                }

            }
            else
            {
                response = await QuantityPromptHelper.GetQuantity(this, 1);
            }


            // A cancelled prompt raises nothing. An accepted one raises SelectedItems with a
            // one-item list whose Id is the tapped master id.
            if (response.OkPressed)
            {
                var item = new ItemSummaryMiniModel()
                {
                    Line1 = title,
                    Line2 = detail,
                    ImageUrl = imageUrl, // Can be empty for now
                    Category = null,
                    Id = id,
                    RequestedQuantity = response.Value,
                    MasterNumber = masterNumber
                };

                // call selected items event
                SelectedItems?.Invoke(this, new SelectedItemListEventArgs
                {
                    Items = new List<ItemSummaryMiniModel> { item }
                });

                // && binds tighter than ||, so the toast shows outside return mode, or in return
                // mode only when exactly one item matched. For example, return mode with three
                // matches raises the event silently.
                if (!AppInfo.IsFromReturn() || AppInfo.IsFromReturn() && items.Count == 1)
                {
                    ShowToast("Item Added", "Request Ticket");
                }
            }
        }

        /// <summary>
        /// The busy flag is held only while the tool is fetched, so it is cleared before the prompt
        /// opens. The prompt is seeded with the tool's current meter level. Cancelling or
        /// submitting empty text leaves the meter unchanged.
        /// </summary>
        public async Task ActionUpdateMeterLevel(Guid itemId)
        {
            ViewModel.IsBusy = true;

            var tool = await _toolService.GetUniqueToolById(itemId);

            ViewModel.IsBusy = false;

            PromptResult promptResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.MeterLevelConfig(tool.MeterLevel));

            if (promptResult.Ok && !string.IsNullOrEmpty(promptResult.Text))
            {
                ViewModel.IsBusy = true;
                // The success flag is discarded because TryUpdateMeter already reports both
                // outcomes to the user.
                _ = await TryUpdateMeter(itemId, promptResult.Text);
                ViewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// The view model decides whether the text is a valid meter level. On failure the busy flag
        /// is cleared before the alert, so the indicator is not left running behind the dialog.
        /// </summary>
        private async Task<bool> TryUpdateMeter(Guid itemId, string newMeterLevel)
        {
            if (await ViewModel.UpdateMeterLevel(itemId, newMeterLevel))
            {
                ShowToast("Updated Meter Level: " + newMeterLevel, "Meter Level Updated");
                return true;
            }
            else
            {
                ViewModel.IsBusy = false;
                await DisplayAlert("Invalid Entry", "Please enter a valid number.", "OK");
                return false;
            }
        }
        /// <summary>
        /// The item type is fixed to UniqueItem, matching GotoItem, which offers "Change Status"
        /// only for unique items. The toast handler is attached before the push, so it is in place
        /// by the time the status page raises StatusChosen.
        /// </summary>
        public async Task ActionUpdateStatus(Guid itemId)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var toolPage = new StatusListingPage(itemId, ItemType.UniqueItem);
                toolPage.StatusChosen += (s, e) => { ShowToast("Items Status has been updated", "Status Updated"); };
                await NavigateTo(toolPage, false, true);
                AppInfo.FinishedNavProcess();
            }
        }
        #endregion

        /// <summary>
        /// Whether the source was confirmed is tracked by the view model separately for move and
        /// transfer. A known source that has not been confirmed is confirmed once; Yes is stored so
        /// later items skip the question. With no source, or a declined one, the user picks an
        /// assignment on a separate page, and the flow continues only when that page raises
        /// SelectedAssignment.
        /// </summary>
        private async Task ProcessItem(Guid itemId, ItemType itemType, int quantity, bool isTransfer, Guid? fromId = null, string fromName = null)
        {
            bool explicitFrom = ViewModel.GetHasExplicitFrom(isTransfer);
            if (fromId != null && !explicitFrom)
            {
                if (await ConfirmImplicitFrom(isTransfer))
                {
                    explicitFrom = true;
                    ViewModel.SetHasExplicitFrom(isTransfer, explicitFrom);
                }
            }

            // This condition also catches the declined case: fromId is set but explicitFrom is
            // still false, so the user is sent to choose a location.
            if (fromId == null || !explicitFrom)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var nextPage = new QuantityAssignmentSelectPage(itemId, itemType, isTransfer);

                    await Navigation.PushAsync(nextPage).ConfigureAwait(true);

                    // Subscribed after PushAsync completes, so ProcessItem has already returned by
                    // the time this runs. The selection becomes the ticket's source in the view
                    // model, is marked explicit, and continues to the owner check.
                    nextPage.SelectedAssignment += async (sender, a) =>
                    {
                        fromId = a.Id;
                        fromName = a.Name;
                        // Employee assignments map to "E", and every other location type maps to
                        // "L".
                        var locationType = a.LocationType == nameof(EntityType.Employee) ? "E" : "L";
                        await ViewModel.UpdateFrom(fromId.Value, fromName, locationType, true);

                        ViewModel.SetHasExplicitFrom(isTransfer, true);

                        await CheckForMultipleOwners(itemId, itemType, quantity, isTransfer, fromId, fromName);
                    };

                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                await CheckForMultipleOwners(itemId, itemType, quantity, isTransfer, fromId, fromName);
            }
        }

        /// <summary>
        /// Unlike ProcessItem, there is no confirmation step: any assignee passed in is used as is.
        /// When none is passed, only the Id from the selection page is taken, and it is recorded in
        /// the view model with the quantity before the owner check.
        /// </summary>
        private async Task ProcessExpressItem(Guid itemId, ItemType itemType, int quantity, bool isExpressCheckIn, Guid? assignedToId = null, string assignedToName = null)
        {

            if (assignedToId == null)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var nextPage = new QuantityAssignmentSelectPage(itemId, itemType, isExpressCheckIn);

                    await Navigation.PushAsync(nextPage).ConfigureAwait(true);

                    nextPage.SelectedAssignment += async (sender, a) =>
                    {
                        assignedToId = a.Id;

                        ViewModel.UpdateExpressItem(assignedToId.Value, quantity);
                        await CheckForExpressMultipleOwners(itemId, itemType, quantity, isExpressCheckIn, assignedToId, assignedToName);
                    };

                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                await CheckForExpressMultipleOwners(itemId, itemType, quantity, isExpressCheckIn, assignedToId, assignedToName);
            }
        }

        /// <summary>
        /// The question names the source the view model currently holds for the move or transfer
        /// ticket.
        /// </summary>
        private async Task<bool> ConfirmImplicitFrom(bool isTransfer)
        {
            return await DisplayAlert("Confirm FROM location?", $"Is this item coming from {ViewModel.GetFromName(isTransfer)}", "Yes", "No");
        }

        /// <summary>
        /// Without an assignee, the owner check is skipped and treated as a single owner. A single
        /// owner gets a quantity prompt seeded with the incoming quantity (1 from every caller) and
        /// adds with no inventory key hash. Multiple owners get a page to choose an ownership. That
        /// page's ChosenQuantity and InvKeyHash replace the prompt, and they arrive later through
        /// its event.
        /// </summary>
        private async Task CheckForMultipleOwners(Guid itemId, ItemType itemType, int quantity, bool isTransfer, Guid? assignedToId = null, string assignedToName = null)
        {
            bool multipleOwners = false;

            if (assignedToId != null)
                multipleOwners = await ViewModel.HasMultipleOwners(assignedToId.Value, itemId);

            if (multipleOwners == false)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;

                    if (isTransfer)
                        await FinishAddingTransferTicket(itemId, itemType, quantity, null, assignedToId, assignedToName);
                    else
                        await FinishAddingMoveTicket(itemId, itemType, quantity, null, assignedToId, assignedToName);
                }
            }
            else if (AppInfo.IsNavigationAvailable())
            {
                // The label tells the ownership page which ticket the chosen quantity is for.
                string source = isTransfer ? "Transfer Ticket" : "Move Ticket";
                var nextPage = new QuantityOwnershipSelectPage(itemId, assignedToId.Value, source);

                await Navigation.PushAsync(nextPage).ConfigureAwait(true);

                nextPage.SelectedQuantityOwnership += async (sender, a) =>
                {
                    if (isTransfer)
                        await FinishAddingTransferTicket(itemId, itemType, a.ChosenQuantity, a.InvKeyHash, assignedToId, assignedToName);
                    else
                        await FinishAddingMoveTicket(itemId, itemType, a.ChosenQuantity, a.InvKeyHash, assignedToId, assignedToName);
                };

                AppInfo.FinishedNavProcess();
            }
        }
        /// <summary>
        /// Follows the same single- versus multiple-owner split as CheckForMultipleOwners. On the
        /// single-owner path, null is passed for the assignee name.
        /// </summary>
        private async Task CheckForExpressMultipleOwners(Guid itemId, ItemType itemType, int quantity, bool isExpressCheckIn, Guid? assignedToId = null, string assignedToName = null)
        {
            bool multipleOwners = false;

            if (assignedToId != null)
                multipleOwners = await ViewModel.HasMultipleOwners(assignedToId.Value, itemId);

            if (multipleOwners == false)
            {
                var response = await QuantityPromptHelper.GetQuantity(this, quantity);

                if (response.OkPressed)
                {
                    quantity = response.Value;

                    if (isExpressCheckIn)
                        await FinishAddingExpressCheckInTicket(itemId, itemType, quantity, null, assignedToId, null);
                    else
                        await FinishAddingExpressCheckOutTicket(itemId, itemType, quantity, null, assignedToId, null);
                }
            }
            else if (AppInfo.IsNavigationAvailable())
            {
                string source = isExpressCheckIn ? "Express Check In Ticket" : "Express Check Out Ticket";
                var nextPage = new QuantityOwnershipSelectPage(itemId, assignedToId.Value, source);

                await Navigation.PushAsync(nextPage).ConfigureAwait(true);

                nextPage.SelectedQuantityOwnership += async (sender, a) =>
                {
                    if (isExpressCheckIn)
                        await FinishAddingExpressCheckInTicket(itemId, itemType, a.ChosenQuantity, a.InvKeyHash, assignedToId, assignedToName);
                    else
                        await FinishAddingExpressCheckOutTicket(itemId, itemType, a.ChosenQuantity, a.InvKeyHash, assignedToId, assignedToName);
                };

                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Unique items and kits are checked against the move ticket first, and a repeat ends with
        /// a toast. The add result has three states: true shows a success toast, false shows a
        /// failure alert, and null shows nothing. The base page's PromptIgnoreCertificationIssues,
        /// PromptMeterReading and PromptIgnoreDoNotTransfer members are passed through to the view
        /// model.
        /// </summary>
        private async Task FinishAddingMoveTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
        {
            //UniqueItems cannot have duplicates on move tickets
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if (ViewModel.UniqueItemExistsOnMoveTicket(id))
                {
                    ShowToast("Item Has Already Been Added");
                    return;
                }
            }

            var addSuccessful = await ViewModel.AddToMoveTicket(id, itemType, quantity, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer, invKeyHash, true, assignedToId, assignedToName);
            if (addSuccessful != null)
            {
                if (addSuccessful == true)
                    ShowToast("Item Added to Move Ticket", "Item Added");
                else
                    await DisplayAlert("Failed to add to Move Ticket", null, "OK");
            }
        }

        /// <summary>
        /// Uses the same duplicate rule and three-state result as the move ticket, but checks the
        /// transfer ticket, and both toasts here run for a duration of 3.
        /// </summary>
        private async Task FinishAddingTransferTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
        {
            //UniqueItems cannot have duplicates on transfer tickets
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if (ViewModel.UniqueItemExistsOnTransferTicket(id))
                {
                    ShowToast("Item Has Already Been Added", duration: 3);
                    return;
                }
            }

            var addSuccessful = await ViewModel.AddToTransferTicket(id, itemType, quantity, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer, invKeyHash, true, assignedToId, assignedToName);
            if (addSuccessful != null)
            {
                if (addSuccessful == true)
                    ShowToast("Item Added to Transfer Ticket", "Item Added", 3);
                else
                    await DisplayAlert("Failed to add to Transfer Ticket", null, "OK");
            }
        }
        /// <summary>
        /// Checks duplicates for unique items and kits against the express ticket. Only the id,
        /// type, quantity, assignee and certification prompt are passed to AddToExpressTicket. A
        /// null result shows nothing.
        /// </summary>
        private async Task FinishAddingExpressCheckInTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
        {
            //UniqueItems cannot have duplicates on express tickets
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if (ViewModel.UniqueItemExistsOnExpressTicket(id))
                {
                    ShowToast("Item Has Already Been Added");
                    return;
                }
            }

            var addSuccessful = await ViewModel.AddToExpressTicket(id, itemType, quantity, true, assignedToId, PromptIgnoreCertificationIssues);
            if (addSuccessful != null)
            {
                if (addSuccessful == true)
                    ShowToast("Item Added to Express Check In Ticket", "Item Added");
                else
                    await DisplayAlert("Failed to add to Express Check In Ticket", null, "OK");
            }
        }
        private async Task FinishAddingExpressCheckOutTicket(Guid id, ItemType itemType, int quantity, string invKeyHash = null, Guid? assignedToId = null, string assignedToName = null)
        {
            //UniqueItems cannot have duplicates on express tickets
            if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
            {
                if (ViewModel.UniqueItemExistsOnExpressTicket(id))
                {
                    ShowToast("Item Has Already Been Added");
                    return;
                }
            }

            // Whatever assignee the caller passed, it is replaced here with the view model's
            // express ticket id before the add.
            assignedToId = ViewModel.GetExpressTicket();
            var addSuccessful = await ViewModel.AddToExpressTicket(id, itemType, quantity, true, assignedToId, PromptIgnoreCertificationIssues);
            if (addSuccessful != null)
            {
                if (addSuccessful == true)
                    ShowToast("Item Added to Express Check Out Ticket", "Item Added");
                else
                    await DisplayAlert("Failed to add to Express Check Out Ticket", null, "OK");
            }
        }
    }
}
