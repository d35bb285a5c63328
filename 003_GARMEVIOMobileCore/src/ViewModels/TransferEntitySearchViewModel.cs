/*
 * Shows a ready-made list of cards under the title "Multiple data found". The cards come either
 * from the constructor or from a barcode-scan event. Refresh and RefreshFromBarCode replace the
 * items only when no other refresh is running, and both raise FinishedLoading afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;


namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class TransferEntitySearchViewModel : BaseListingViewModel
    {
        private readonly List<CardViewCellModel> _scannedItems;                               

        public TransferEntitySearchViewModel(IEnumerable<CardViewCellModel> scannedItems)
        {
            // A null sequence gives an empty list, so Refresh then clears Items and leaves it
            // empty.
            _scannedItems = scannedItems != null ? scannedItems.ToList() : new List<CardViewCellModel>();
            InitBase();
        }

        internal override async void Init()
        {
            Title = "Multiple data found";
            await AndroidModalDelay();
            await Refresh();
        }

        public override Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (CardViewCellModel model in _scannedItems)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns every item only when the first one is a CheckableCardViewCellModel. An empty
        /// list or any other first cell type gives an empty list.
        /// </summary>
        public List<CardViewCellModel> GetEntityItemChoices()
        {
            List<CardViewCellModel> transferItems = new List<CardViewCellModel>();

            if(!Items.Any())
            {
                return transferItems;
            }

            if(Items.First() is CheckableCardViewCellModel)
            {
                transferItems = Items.ToList();
            }
            
            return transferItems;
        }

        /// <summary>
        /// The paging values are copied from the scan even when an overlapping refresh stops the
        /// items from being replaced.
        /// </summary>
        public void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            RefreshCalls++;
            IsLoading = true;
            Page = e.Page;
            PageSize = e.PageSize;
            TotalRecordCount = e.TotalResults;
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (CardViewCellModel model in e.Entities)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("TransferLocationSearchViewModel", type, message);
        }
    }
}
