/*
 * Lists searchable items and lets the user open an item's details or add it to a transfer ticket,
 * either from a tap or from hardware scans. Scanned items go from the ItemScannerListener to the
 * view model while the page is visible and no prompt is open. A tap goes to GotoItem, which holds
 * the app-wide navigation gate and picks the path from the auto-advance mode, the user's
 * permission and the item. It may also ask an optional customizer to filter and handle the
 * actions. ActionTransferTicket asks for a quantity where needed, blocks duplicate unique items,
 * and closes the modal once the add succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ItemSearchPage : BaseListingPage
    {
        #region Events

        /// <summary>
        /// Raised after an item is added, when the caller asked for a success toast.
        /// </summary>
        public event EventHandler ShowMoveTicketItemAddedToast;

        #endregion

        #region Props

        private readonly AutoAdvanceSearchMode _autoAdvanceMode;
        /// <summary>
        /// True while an action sheet or quantity prompt is open; scans that arrive meanwhile are
        /// dropped instead of changing the list under the prompt.
        /// </summary>
        private bool _displayingAlert;
        private readonly IEnumerable<ScannedItemModel> _scannedItems;
        private readonly IItemSearchCustomizer _customizer;
        private readonly ItemScannerListener _scannerListener;

        #endregion

        #region Constructor

        public ItemSearchPage(
            AutoAdvanceSearchMode autoAdvanceMode = AutoAdvanceSearchMode.None,
            IEnumerable<ScannedItemModel> scannedItems = null,
            IItemSearchCustomizer customizer = null) : base()
        {
            // These fields are assigned ahead of InitBase. Init and InitBindings below read
            // _scannedItems, _customizer and _scannerListener.
            _autoAdvanceMode = autoAdvanceMode;
            _scannedItems = scannedItems;
            _customizer = customizer;
            _scannerListener = new ItemScannerListener(onlyTransferrable: true, allowSerialTransfer: true);
            // With single-scan raising off, results come through ItemsScanned, which this page
            // subscribes to, even when a scan matches one item.
            _scannerListener.RaiseSingleScan = false;
            InitBase();
        }

        #endregion

        #region Init

        protected override void InitBindings()
        {
            base.InitBindings();
            _scannerListener.ItemsScanned += OnScannedItems;
        }

        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            if (_displayingAlert)
                return;

            ViewModel.NewItemsScanned(e.Items);
        }

        public override void Init()
        {
            BindingContext = new ItemSearchViewModel(_scannedItems, _customizer);
        }

        /// <summary>
        /// Null if BindingContext is anything other than the view model set in Init.
        /// </summary>
        private ItemSearchViewModel ViewModel => BindingContext as ItemSearchViewModel;

        #endregion

        #region Methods

        internal override async void GotoItem(CardViewCellModel model)
        {
            // Every path that passes this check ends with FinishedNavProcess, so the gate is
            // released whether the user adds, views or cancels.
            if (!AppInfo.IsNavigationAvailable())
                return;

            if (_autoAdvanceMode == AutoAdvanceSearchMode.Move)
            {
                // In Move mode a tap adds the item straight away, with no action sheet and no
                // permission or transferability check.
                await ActionTransferTicket(model.Id, model.Value.ToItemType(), true);

                AppInfo.FinishedNavProcess();
                return;
            }
            
            // Users who cannot move tickets, or items that cannot be transferred, go straight to
            // details.
            if (!ViewModel.CanUserMoveTicket || !model.IsTransferable)
            {
                await ShowDetails(model.Id, model.Value.ToItemType());
                AppInfo.FinishedNavProcess();
                return;
            }

            var actions = new List<string>
            {
                "Add to Transfer Ticket",
                "View Details"
            };

            // The customizer may return a changed list, so the sheet can show other or fewer
            // choices.
            if (_customizer != null)
                actions = _customizer.FilterItemSearchPageActions(actions);
            
            _displayingAlert = true;
            var selectedChoice = await DisplayActionSheet(null, "Cancel", null, actions.ToArray());

            if (_customizer != null)
            {
                // The customizer navigates on its own, so _displayingAlert is cleared and
                // navigation finished before it runs; when it handles the choice this returns,
                // otherwise navigation is taken again for the choices below.
                _displayingAlert = false;
                AppInfo.FinishedNavProcess();
                if (await _customizer.ProcessItemSearchPageAction(selectedChoice, model.Id) || !AppInfo.IsNavigationAvailable())
                    return;
                _displayingAlert = true;
            }

            // Cancel or a dismissed sheet matches neither case, so it only clears the flag and
            // releases navigation.
            switch(selectedChoice)
            {
                case "Add to Transfer Ticket":
                    await ActionTransferTicket(model.Id, model.Value.ToItemType(), true);
                    break;
                case "View Details":
                    await ShowDetails(model.Id, model.Value.ToItemType());
                    break;
            }

            _displayingAlert = false;
            AppInfo.FinishedNavProcess();
        }

        private async Task ShowDetails(Guid id, ItemType type)
        {
            // Both values are computed here but not passed to ItemDetailPage.
            var canTransfer = _autoAdvanceMode == AutoAdvanceSearchMode.None ||
                              _autoAdvanceMode == AutoAdvanceSearchMode.Details;
            var canAdjust = false;

            var detailPage = new ItemDetailPage(
                id,
                type,
                customizer: _customizer);

            await NavigateTo(detailPage, false, true);
        }

        private async Task ActionTransferTicket(Guid id, ItemType type, bool showSuccessToast = true)
        {
            // Unique items and kits always use a quantity of 1; quantity and material items take
            // the prompted value, and a cancelled prompt leaves without adding.
            var quantity = 1;
            
            if (type == ItemType.QuantityItem || type == ItemType.MaterialItem)
            {
                _displayingAlert = true;
                var t = await QuantityPromptHelper.GetQuantity(this);
                if (t.OkPressed)
                    quantity = t.Value;
                else
                {
                    _displayingAlert = false;
                    return;
                }
                _displayingAlert = false;
            }

            if (type == ItemType.UniqueItem || type == ItemType.Kit)
            {
                // A unique item or kit already on the ticket is reported with a toast and not
                // added again.
                if (ViewModel.UniqueItemExistsOnTransferTicket(id))
                {
                    ShowToast("Item Has Already Been Added");
                    return;
                }
            }

            // The three prompt callbacks are handed to the view model so it can ask the user
            // during the add. The nullable result has three outcomes: true closes the modal, false
            // shows a failure alert, and null does neither.
            var added = await ViewModel.AddToTransferTicket(
                id,
                type,
                quantity,
                PromptIgnoreCertificationIssues,
                PromptMeterReading,
                PromptIgnoreDoNotTransfer);

            if (added != null)
            {
                if (added.Value)
                {
                    if (showSuccessToast)
                        ShowMoveTicketItemAddedToast?.Invoke(this, null);

                    // The modal is popped on the main thread, after the toast event has been
                    // raised.
                    Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
                }
                else
                {
                    await DisplayAlert("Failed to add to Transfer Ticket", null, "OK");
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Scans are handled only between appearing and disappearing, because the listener is
            // started and stopped with page visibility.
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
