/*
 * Shows the items from a scan that matched more than one item as grouped cards, so the user can
 * choose among them, and merges items from later scans into the same list. The constructor copies
 * the scanned items and calls InitBase; Init runs the base setup, waits AndroidModalDelay, builds
 * the cards in Refresh and then resolves its own tool service. NewItemsScanned prepends items with
 * unseen ids and resets the list when any were added. TransferItemChoice carries a selected item,
 * with IsUniqueItem derived from ItemType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class TransferItemChoice
    {
        public Guid ItemId { get; set; }

        public Guid? PickTicketPickedId { get; set; }

        /// <summary>
        /// Computed on each read from ItemType through ToItemTracking; nothing is stored.
        /// </summary>
        public bool IsUniqueItem => ItemType.ToItemTracking() == ItemTracking.UniqueItem;

        public ItemType ItemType { get; set; }

        public string AssetID { get; set; }

        public int Quantity { get; set; }

        public string Model { get; set; }
    }

    public class TransferItemSearchViewModel : ToolListingViewModel
    {

        public event EventHandler<CardViewCellModel> ItemWasChecked;

        public bool PullToRefreshAllowed;
        private string _quantityText;
        /// <summary>
        /// Separate from the base class's public _toolService and assigned only after Refresh in
        /// Init, so getToolbyItemId needs Init to have reached that point.
        /// </summary>
        private ToolService _toolService;
        /// <summary>
        /// Private copy of the scanned items, with newer scans first.
        /// </summary>
        private readonly List<ScannedItemModel> _scannedItems;

        public string QuantityText
        {
            get => _quantityText;
            set
            {
                if (string.Equals(_quantityText, value, StringComparison.Ordinal)) return;
                _quantityText = value;
                OnPropertyChanged(nameof(QuantityText));
            }
        }

        public TransferItemSearchViewModel(IEnumerable<ScannedItemModel> scannedItems, string quantityText = null)
        {
            QuantityText = quantityText ?? "Quantity: ";
            // ToList copies the sequence, so later inserts do not touch the caller's collection; a
            // null argument makes ToList throw ArgumentNullException.
            _scannedItems = scannedItems.ToList();

            this.InitBase();
        }

        internal override async void Init()
        {
            base.Init();
            Title = "Multiple items found";
            IsGrouped = true;

            await this.AndroidModalDelay();

            await Refresh();

            _toolService = Resolver.Resolve<ToolService>();
            _toolService.OnApiErrorMessage += VmOnApiErrorMessage;
        }


        public override void InitItems()
        {
          
        }

        public override void InitSetup()
        {
          
        }


        /// <summary>
        /// Cards are built only when the counter is 1 after the increment, meaning no other Refresh
        /// is in progress; the work is synchronous and a completed task is returned.
        /// </summary>
        public override Task Refresh()
        {
            RefreshCalls += 1;
            IsLoading = true;

            if (RefreshCalls == 1)
            {
                foreach (var item in _scannedItems)
                {
                    var descriptionLines = new List<string>
                    {
                        (item.ManufacturerName + item.ModelName.PrefixComma() + item.ModelName).TrimStartPrefixComma()
                    };

                    // The item number line is added only when the number is non-empty.
                    if (!string.IsNullOrEmpty(item.Number))
                    {
                        descriptionLines.Add("Item #: " + item.Number);
                    }

                    descriptionLines.Add("Assigned To: " + item.AssignedToName);

                    Items.Add(new CardViewCellModel
                    {
                        Title = item.Description,
                        Detail = string.Join("\n", descriptionLines),
                        GroupedBy = item.CategoryName,
                        Value = item.ItemTypeName,
                        ImageUrl = item.Image,
                        Id = item.Id,
                        DefaultNoImage = item.Type.ToItemType().DefaultNoItemImage(),
                        IsTransferable = item.IsTransferable,
                        LabelClassId = item.ItemTypeName,
                        AssetId = item.AssetID,
                        QuantityValue = item.QuantityRequested,
                        QuantityPrefix = QuantityText,
                        ShowBadge = true,
                        ShowIcon = true
                    });
                }

                Groups = Items.ToGroupedCollection();
            }

            IsLoading = false;
            RefreshCalls -= 1;

            return Task.CompletedTask;
        }

        /// <returns>int of new items added</returns>
        public int NewItemsScanned(IEnumerable<ScannedItemModel> newItems)
        {
            if (newItems != null)
            {
                Log($"{newItems.Count()} New Items Scanned");
            }
            else
            {
                Log("New Items scanned but no items supplied.");
            }

            // Returns the count of added items. Ids already present are skipped, including repeats
            // within newItems, because each insert happens before the next check: with [A, A, B]
            // and none present, A and then B are inserted, B ends up first, and 2 is returned. A
            // null argument logs and returns 0.
            var startCount = _scannedItems.Count;

            foreach (var item in newItems ?? Enumerable.Empty<ScannedItemModel>())
            {
                if (_scannedItems.Any(i => i.Id == item.Id)) continue;

                _scannedItems.Insert(0, item);
            }

            if (_scannedItems.Count > startCount)
            {
                Reset(25);
            }

            return _scannedItems.Count - startCount;
        }

        public Task<ToolModel> getToolbyItemId(Guid itemId, ItemType itemType)
        {
            return _toolService.GetToolById(itemId, itemType);
        }
    }
}
