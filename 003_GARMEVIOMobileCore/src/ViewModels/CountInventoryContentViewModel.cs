using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Count.Contracts;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Stock.Contracts;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The items of one count ticket: unique items as cards, quantity items as expanded cards with
    /// their expected and counted amounts, filtered by the search text and sorted by
    /// CurrentSortingType. Scanned or chosen items (and a kit's contents) are added as count
    /// lines. With createTicket the ticket is created first for the entity with the id given.
    /// </summary>
    public class CountInventoryContentViewModel : TicketContentViewModel
    {
        private KitService _kitService;
        private TrackingService _trackingService;
        private List<VerifyTicketItemModel> _allItems = new List<VerifyTicketItemModel>();

        public event EventHandler FinishedRefreshing;
        public event EventHandler ItemCounted;
        public event EventHandler ItemUncounted;

        public bool IsStockpoint { get; private set; }

        /// <summary>
        /// The ticket as the count service holds it (its count location).
        /// </summary>
        public CountTicket Ticket { get; set; }

        /// <summary>
        /// When set, counted items are left out of the list.
        /// </summary>
        public bool FilterHideCounted { get; set; }

        public CountSortOptions CurrentSortingType { get; set; } = CountSortOptions.Category;

        /// <summary>
        /// Text of the toast shown after an item is counted.
        /// </summary>
        public string CountedToast { get; private set; }

        protected override string TicketName => "Count Ticket";
        protected override string DoneLabel => "Counted";

        public CountInventoryContentViewModel(Guid id, bool createTicket, bool isStockpoint, string number = null, string assignedTo = null)
            : base(id, createTicket, number, assignedTo)
        {
            IsStockpoint = isStockpoint;
            InitBase();
        }

        internal override void Init()
        {
            base.Init();
            _kitService = Resolver.Resolve<KitService>();
            _trackingService = Resolver.Resolve<TrackingService>();

            IsSearchable = true;
            SearchBarPlaceholder = "Search Count Ticket";
            EmptyTypeText = "Items";
            UpdateTitle();
        }

        public CountTicket GetTicket(Guid countTicketId)
        {
            return _ticketService.GetTicket(countTicketId);
        }

        /// <summary>
        /// Creates the ticket, filled with the entity's items.
        /// </summary>
        protected override Task<VerifyTicketModel> CreateTicketFor(Guid entityId)
        {
            return _ticketService.CreateVerifyTicket(entityId);
        }

        protected override Task ListItems(IEnumerable<VerifyTicketItemModel> results)
        {
            _allItems = results.ToList();
            return ShowItems();
        }

        protected override void OnRefreshed()
        {
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
        }

        public Task SetListSearchTerm()
        {
            return ShowItems();
        }

        public Task SetListSorting()
        {
            return ShowItems();
        }

        /// <summary>
        /// Lists the loaded items that pass the filter and the search text, in the chosen order.
        /// </summary>
        private async Task ShowItems()
        {
            IEnumerable<VerifyTicketItemModel> items = _allItems.Where(x => !FilterHideCounted || !x.Verified);

            if (!string.IsNullOrWhiteSpace(SearchBarText))
            {
                var term = SearchBarText.Trim();
                items = items.Where(x =>
                    (x.Description?.IndexOf(term, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0 ||
                    (x.ItemNumber?.IndexOf(term, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0 ||
                    (x.ManufacturerName?.IndexOf(term, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0 ||
                    (x.Model?.IndexOf(term, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0);
            }

            switch (CurrentSortingType)
            {
                case CountSortOptions.Description:
                    items = items.OrderBy(x => x.Description);
                    break;
                case CountSortOptions.ItemNumber:
                    items = items.OrderBy(x => x.ItemNumber);
                    break;
                default:
                    items = items.OrderBy(x => x.GroupedBy).ThenBy(x => x.Description);
                    break;
            }

            var cells = items.Select(ToCell).ToList();
            Items.Clear();
            await ItemsAdd(cells);
        }

        protected override bool IsMarked(CardViewCellModel cell)
        {
            return cell.IsCounted;
        }

        protected override void SetMarked(CardViewCellModel cell, bool marked)
        {
            cell.IsCounted = marked;
        }

        protected override Task<VerifyTicketItemLineModel> AddLine(Guid itemId, string hash, int quantity)
        {
            return _ticketService.AddItemToCountTicket(itemId, TicketId, hash, quantity);
        }

        protected override void OnItemMarked(string title)
        {
            CountedToast = $"{title} has been successfully counted";
            ItemCounted?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnItemUnmarked()
        {
            ItemUncounted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds a count line of quantity for the item.
        /// </summary>
        public async Task UpdateQuantityItem(int quantity, ExpandedCardViewCellModel model)
        {
            IsBusy = true;
            await AddLine(model.Id, model.Value, quantity);
            IsBusy = false;
        }

        /// <summary>
        /// Adds a count line of quantity for the item and marks it counted.
        /// </summary>
        public async Task UpdateQuantityItemAndMarkItemCounted(int quantity, Guid itemId, string hash)
        {
            IsBusy = true;
            var line = await AddLine(itemId, hash, quantity);
            IsBusy = false;

            if (line != null)
            {
                await MarkQuantityItemCounted(hash);
            }
        }

        /// <summary>
        /// Marks the item with this inventory key hash counted.
        /// </summary>
        public async Task MarkQuantityItemCounted(string hash)
        {
            IsBusy = true;
            var result = await _ticketService.MarkItemState(TicketId, hash, true);
            IsBusy = false;

            if (result != null)
            {
                var cell = Items.FirstOrDefault(x => x.Value == hash);
                OnItemMarked(cell?.Title);
            }
        }

        /// <summary>
        /// Looks the codes up among the items of this ticket, as the scanner listener does.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, Guid? countTicketId, bool fromCamera, string itemType)
        {
            var result = await ItemScanSearch.Search(this, _searchService, codes, countTicketId, itemType);

            // A camera scan is tracked only when it finds exactly one unique item.
            if (fromCamera && result.Count == 1)
            {
                var type = result[0].Type;
                if (!string.IsNullOrWhiteSpace(type) && type.ToItemType() == ItemType.UniqueItem)
                {
                    await _trackingService.TrackItemCameraScan(result[0].Id);
                }
            }

            return result;
        }

        public List<TransferItemChoice> GetTransferItemChoices(IEnumerable<ScannedItemModel> items)
        {
            return items.Select(x => new TransferItemChoice
            {
                ItemId = x.Id,
                ItemType = x.Type.ToItemType(),
                AssetID = x.AssetID,
                Model = x.ModelName,
                Quantity = 1
            }).ToList();
        }

        /// <summary>
        /// Adds a count line for each item; returns how many were added.
        /// </summary>
        public async Task<int> AddTicketItems(List<TransferItemChoice> items, Func<string, Task<bool>> promptReinstate)
        {
            var added = 0;
            foreach (var item in items ?? new List<TransferItemChoice>())
            {
                var line = await _ticketService.AddItemToCountTicket(item.ItemId, TicketId, null, item.IsUniqueItem ? 1 : item.Quantity);
                if (line != null)
                {
                    added++;
                }
            }

            if (added > 0)
            {
                await Refresh();
            }
            return added;
        }

        /// <summary>
        /// Adds a count line for each item of a kit; returns how many were added.
        /// </summary>
        public async Task<int> AddTicketKitItems(List<BrowserView> items)
        {
            var added = 0;
            foreach (var item in items ?? new List<BrowserView>())
            {
                var line = await _ticketService.AddItemToCountTicket(item.itemId, TicketId, item.assetHash, item.quantity > 0 ? item.quantity : 1);
                if (line != null)
                {
                    added++;
                }
            }

            if (added > 0)
            {
                await Refresh();
            }
            return added;
        }

        public Task<List<BrowserView>> GetKitContents(Guid kitId)
        {
            return _kitService.GetKitContents(kitId);
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("CountInventoryContentViewModel", type, message);
        }
    }
}
