/*
 * A modal search page where the user picks one item, by tapping a listing card or from scanned
 * items, and turns the pick into a move-ticket entry. While the page is visible, the scanner
 * listener passes each batch of scans to the view model, which builds the list from the scanned
 * items and quantity text given to the constructor. Tapping a card looks up the tool, may ask for
 * a quantity, and then goes one of two ways. It either adds the item to the ticket through the
 * view model, or raises Closed so the caller handles the choice.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Controls;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class TransferItemSearchPage : BaseListingPage
    {
        private ESegmentControl _typePicker;
        private readonly IEnumerable<ScannedItemModel> _scannedItems;
        private readonly bool _handleTransferTicketAdd;
        private readonly ItemScannerListener _scannerListener;
        private readonly bool _skipQuantityPrompt;
        private readonly bool _letParentCloseModal;

        public event EventHandler ShowTransferTicketItemAddedToast;
        public event EventHandler<List<TransferItemChoice>> Closed;

        private string _quantityText;
        public string QuantityText
        {
            get => _quantityText;
            set
            {
                if (_quantityText == value)
                    return;
                _quantityText = value;
                OnPropertyChanged(nameof(QuantityText));
            }
        }

        /// <summary>
        /// Null if BindingContext holds any other type; the members below use it without a null
        /// check.
        /// </summary>
        private TransferItemSearchViewModel ViewModel => BindingContext as TransferItemSearchViewModel;


        public TransferItemSearchPage(bool handleTransferTicketAdd, IEnumerable<ScannedItemModel> scannedItems, string quantityText = null, bool skipQuantityPrompt = false, bool letParentCloseModal = false)
        {
            _handleTransferTicketAdd = handleTransferTicketAdd;
            QuantityText = quantityText;
            _scannedItems = scannedItems;
            // RaiseSingleScan is turned off, and scans reach this page only through the
            // ItemsScanned handler wired in InitBindings.
            _scannerListener = new ItemScannerListener(null, false, true, true, null);
            _scannerListener.RaiseSingleScan = false;
            _skipQuantityPrompt = skipQuantityPrompt;
            _letParentCloseModal = letParentCloseModal;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new TransferItemSearchViewModel(_scannedItems, QuantityText);
        }


        protected override void InitBindings()
        {
            base.InitBindings();
            _listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, nameof(TransferItemSearchViewModel.PullToRefreshAllowed));

            // The listener runs only between OnAppearing and OnDisappearing, so scans made while
            // the page is hidden never reach the view model.
            _scannerListener.ItemsScanned += OnScannedItems;
        }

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

        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            ViewModel.NewItemsScanned(e.Items);
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            // Only one navigation runs at a time: the tool lookup and ticket action happen only
            // when navigation is free, and FinishedNavProcess frees it after the action completes.
            if (AppInfo.IsNavigationAvailable())
            {
                var tool = await ViewModel.getToolbyItemId(model.Id, model.Value.ToItemType());
                await ActionTransferTicket(model, itemNumber: tool.Number, description: tool.ModelDescription);
                AppInfo.FinishedNavProcess();
            }
        }

        private async Task ActionTransferTicket(CardViewCellModel model, bool showSuccessToast = true, string itemNumber = null, string description = null)
        {
            // Quantity defaults to 1; only quantity and material items are prompted, and
            // cancelling the prompt ends the action with nothing added and no event raised.
            int qty = 1;
            if(!_skipQuantityPrompt)
            {
                if(model.Value.ToItemType() == ItemType.QuantityItem || model.Value.ToItemType() == ItemType.MaterialItem)
                {
                    QuantityPromptResult result = await QuantityPromptHelper.GetQuantity(this,1,0,AppInfo.MaximumQuantity, itemNumber: itemNumber, description: description);
                    if(result.OkPressed)
                    {
                        qty = result.Value;
                    }
                    else { return; }                       
                }                
            }

            // When this is true, the page adds the item to the ticket itself; when false, it
            // returns the choice to the caller through Closed.
            if (_handleTransferTicketAdd)
            {
                // Unique items and kits may appear on the ticket only once, so a second add shows
                // a toast and stops before the view model is called.
                if(model.Value.ToItemType() == ItemType.UniqueItem || model.Value.ToItemType() == ItemType.Kit)
                {
                    if(ViewModel.UniqueItemExistsOnTransferTicket(model.Id))
                    { 
                        ShowToast("Item Has Already Been Added");
                        return;
                    }
                }
                
                // The three prompt callbacks let the view model ask the user about certification,
                // meter reading and do-not-transfer issues during the add.
                bool? added = await ViewModel.AddToTransferTicket(model.Id, model.Value.ToItemType(), qty, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer);
                // A null result does nothing and keeps the page open; true closes the modal on the
                // main thread; false shows an alert and keeps the page open.
                if (added.HasValue)
                {
                    if (added.Value)
                    {
                        if(showSuccessToast)
                        {
                            ShowTransferTicketItemAddedToast?.Invoke(this, null);
                        }                        
                        Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
                    }
                    else
                    {
                        await DisplayAlert("Failed to add to Move Ticket", null, "OK");
                    }
                }
                
            }
            else
            {
                List<TransferItemChoice> choices = new List<TransferItemChoice>();
                choices.Add(new TransferItemChoice { ItemId = model.Id, ItemType = model.Value.ToItemType(), Quantity = qty, AssetID = model.AssetId });
                // Closed is raised with a null sender and a one-element list; the page closes
                // itself unless the parent has asked to close the modal.
                Closed?.Invoke(null, choices);
                if (!_letParentCloseModal)
                    Device.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());                
            }
            
        }
    }
}
