using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Shows the items returned by a barcode or tag scan, grouped by category, and keeps items from
    /// later scans that are not already listed.
    /// </summary>
    public class ItemSearchViewModel : ToolListingViewModel
    {
        private readonly List<ScannedItemModel> _scannedItems;
        private readonly IItemSearchCustomizer _customizer;

        public ItemSearchViewModel(IEnumerable<ScannedItemModel> scannedItems, IItemSearchCustomizer customizer = null)
        {
            _customizer = customizer;
            // A null sequence gives an empty list, so later scans can still be merged in.
            _scannedItems = scannedItems != null ? FilterScannedItems(scannedItems) : new List<ScannedItemModel>();
            InitBase();
        }

        internal override async void Init()
        {
            base.Init();
            Title = "Multiple items found";
            IsGrouped = true;

            await AndroidModalDelay();
            await Refresh();
        }

        public override void InitItems()
        {

        }

        public override void InitSetup()
        {

        }

        /// <summary>
        /// Items are built only from the in-memory scanned list, with no search call. The
        /// RefreshCalls counter lets only the outermost call add items, so a call that overlaps
        /// another adds nothing.
        /// </summary>
        public override Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            if (RefreshCalls == 1)
            {
                foreach (ScannedItemModel item in _scannedItems)
                {
                    // When the manufacturer name is empty, the leading comma is trimmed so the
                    // detail line does not start with a separator.
                    Items.Add(new CardViewCellModel() { Title = item.Description, Detail = (item.ManufacturerName + item.ModelName.PrefixComma() + item.ModelName).TrimStartPrefixComma(), GroupedBy = item.CategoryName, Value = item.ItemTypeName, ImageUrl = item.Image, Id = item.Id, DefaultNoImage = item.Type.ToItemType().DefaultNoItemImage(), IsTransferable = item.IsTransferable, LabelClassId = item.ItemTypeName });
                }
                Groups = Items.ToGroupedCollection();
            }
            IsLoading = false;
            RefreshCalls--;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds new items into the Search by Barcode page
        /// </summary>
        /// <param name="newItems">the newly scanned items to add to the page</param>
        /// <returns>the number of new items added to the list</returns>
        public int NewItemsScanned(IEnumerable<ScannedItemModel> newItems)
        {
            // The customizer filter runs before the duplicate check, so filtered-out items are
            // never counted as new.
            newItems = FilterScannedItems(newItems); // Remove items tht are filtered out
            var initialCount = _scannedItems.Count;
            foreach (ScannedItemModel item in newItems)
            {
                // Check if we already have it in the list
                if (!_scannedItems.Any(i => i.Id == item.Id))
                {
                    // Inserting at index 0 puts the most recent scans first.
                    _scannedItems.Insert(0, item);
                }
            }

            if (_scannedItems.Count > initialCount)
            {
                // There were at least one new item added since the last refresh so refresh the page
                Reset(25); // In this case we want to reset to the first page and up to 25 results per page (for performance reasons)
            }            

            // Returns only the number of items with new Ids. For example, a scan of 3 items where
            // 1 is already listed returns 2.
            return _scannedItems.Count-initialCount;
        }

        private List<ScannedItemModel> FilterScannedItems(IEnumerable<ScannedItemModel> scannedItems)
        {
            return _customizer != null ? _customizer.FilterScannedItems(scannedItems.ToList()) : scannedItems.ToList();
        }
    }
}
