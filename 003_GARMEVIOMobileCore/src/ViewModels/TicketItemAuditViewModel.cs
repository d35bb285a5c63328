using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// One item of a count or verify ticket, addressed by its inventory key hash: its header, its
    /// expected and counted amounts and its count lines, which can be added, changed and removed;
    /// the item is marked (counted or verified) or unmarked as a whole. Shared by
    /// CountInventoryAuditViewModel and VerifyAuditViewModel, which name the mark their own way.
    /// </summary>
    public abstract class TicketItemAuditViewModel : BaseViewModel
    {
        protected TicketService _ticketService;
        protected readonly Guid _ticketId;
        protected readonly string _hash;
        protected Guid _itemId;
        private readonly string _title;

        public event EventHandler ItemStatusChanged;
        public event EventHandler ItemWasCounted;
        public event EventHandler ItemWasUncounted;

        public ItemType ItemType { get; private set; }

        /// <summary>
        /// Text of the toast shown after a count is added.
        /// </summary>
        public string CountedToast { get; private set; }

        string _itemName;
        public string ItemName { get => _itemName; set { _itemName = value; OnPropertyChanged(nameof(ItemName)); } }

        string _manufacturerName;
        public string ManufacturerName { get => _manufacturerName; set { _manufacturerName = value; OnPropertyChanged(nameof(ManufacturerName)); } }

        string _binNumber;
        public string BinNumber { get => _binNumber; set { _binNumber = value; OnPropertyChanged(nameof(BinNumber)); } }

        string _itemNumber;
        public string ItemNumber { get => _itemNumber; set { _itemNumber = value; OnPropertyChanged(nameof(ItemNumber)); } }

        string _barcode;
        public string Barcode { get => _barcode; set { _barcode = value; OnPropertyChanged(nameof(Barcode)); } }

        string _serialNumber;
        public string SerialNumber { get => _serialNumber; set { _serialNumber = value; OnPropertyChanged(nameof(SerialNumber)); } }

        string _imageUrl;
        public string ImageUrl { get => _imageUrl; set { _imageUrl = value; OnPropertyChanged(nameof(ImageUrl)); } }

        string _expectedAmount;
        public string ExpectedAmount { get => _expectedAmount; set { _expectedAmount = value; OnPropertyChanged(nameof(ExpectedAmount)); } }

        string _countedAmount;
        public string CountedAmount { get => _countedAmount; set { _countedAmount = value; OnPropertyChanged(nameof(CountedAmount)); } }

        bool _itemMarked;
        /// <summary>
        /// Whether the item is marked; the subclass shows it under its own name.
        /// </summary>
        protected bool ItemMarked
        {
            get => _itemMarked;
            set
            {
                _itemMarked = value;
                OnItemMarkedChanged();
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the subclass's mark and its button text.
        /// </summary>
        protected abstract void OnItemMarkedChanged();

        /// <summary>
        /// Takes the subclass's create-ticket permission.
        /// </summary>
        protected abstract void ReadPermissions(SqlUserPermission permissions);

        /// <summary>
        /// Adds a count line of quantity with its note to the ticket.
        /// </summary>
        protected abstract Task<VerifyTicketItemLineModel> AddLine(int quantity, string notes);

        /// <summary>
        /// Raises the subclass's event for a count line's quantity changed.
        /// </summary>
        protected abstract void OnQuantityAdjusted();

        public ObservableCollection<DeletableCardViewCellModel> AuditItems { get; } = new ObservableCollection<DeletableCardViewCellModel>();

        protected TicketItemAuditViewModel(Guid ticketId, string hash, string title)
        {
            _ticketId = ticketId;
            _hash = hash;
            _title = title;
        }

        internal override async void Init()
        {
            _ticketService = Resolver.Resolve<TicketService>();
            _ticketService.OnApiErrorMessage += VmOnApiErrorMessage;

            var permissions = _appService.GetPermissions();
            if (permissions != null)
            {
                ReadPermissions(permissions);
            }

            Title = _title;
            await Reload();
        }

        /// <summary>
        /// Reads the item and its count lines from the ticket.
        /// </summary>
        private async Task Reload()
        {
            IsBusy = true;
            var item = await _ticketService.GetVerifyTicketItem(_ticketId, _hash);
            IsBusy = false;

            if (item == null)
            {
                return;
            }

            _itemId = item.Id;
            ItemType = item.ItemType;
            ItemName = item.Description;
            ManufacturerName = $"{item.ManufacturerName} {item.Model}".Trim();
            ItemNumber = item.ItemNumber;
            ImageUrl = item.ImagePath;
            ExpectedAmount = item.ExpectedCount.ToString();
            CountedAmount = item.VerifiedCount.ToString();
            ItemMarked = item.Verified;

            AuditItems.Clear();
            foreach (var line in item.Lines ?? Enumerable.Empty<VerifyTicketItemLineModel>())
            {
                AuditItems.Add(ToCell(line));
            }
        }

        private DeletableCardViewCellModel ToCell(VerifyTicketItemLineModel line)
        {
            var detail = $"{line.VerifiedBy}, {line.VerifiedOn?.LocalDateTime:g}";
            if (!string.IsNullOrWhiteSpace(line.Notes))
            {
                detail += "\n" + line.Notes;
            }

            return new DeletableCardViewCellModel
            {
                Id = line.Id,
                Type = ItemType,
                Title = ItemType == ItemType.UniqueItem ? ItemName : $"Qty: {line.Count}",
                Detail = detail,
                Value = line.Notes,
                QuantityValue = line.Count,
                ShowBadge = ItemType != ItemType.UniqueItem,
                ImageUrl = ImageUrl,
                ImageOpacity = 1
            };
        }

        public bool HasCountLines()
        {
            return AuditItems.Any();
        }

        /// <summary>
        /// Saves the note of a unique item's line.
        /// </summary>
        public async void UpdateUniqueNotes(DeletableCardViewCellModel item)
        {
            IsBusy = true;
            await _ticketService.UpdateVerifyLineItem(item.Id, _ticketId, _hash, item.Value, item.QuantityValue ?? 1);
            IsBusy = false;
        }

        /// <summary>
        /// Saves a count line with its new quantity and its note.
        /// </summary>
        public async Task UpdateQuantityNotes(int quantity, CardViewCellModel item)
        {
            IsBusy = true;
            var line = await _ticketService.UpdateVerifyLineItem(item.Id, _ticketId, _hash, item.Value, quantity);
            IsBusy = false;

            if (line != null)
            {
                await Reload();
                OnQuantityAdjusted();
            }
        }

        public async Task TryUpdateItemQuantity(string quantityText, CardViewCellModel item)
        {
            if (int.TryParse(quantityText, out var quantity))
            {
                await UpdateQuantityNotes(quantity, item);
            }
        }

        /// <summary>
        /// Adds a count line of quantity with its note.
        /// </summary>
        public async Task AddQuantityValue(int quantity, string notes = null)
        {
            IsBusy = true;
            var line = await AddLine(quantity, notes);
            IsBusy = false;

            if (line != null)
            {
                await Reload();
                CountedToast = $"{quantity} of {ItemName} counted";
                ItemWasCounted?.Invoke(this, EventArgs.Empty);
            }
        }

        public async Task TryParseQuantityValue(string quantityText, string notes)
        {
            if (int.TryParse(quantityText, out var quantity))
            {
                await AddQuantityValue(quantity, notes);
            }
        }

        /// <summary>
        /// Removes a count line.
        /// </summary>
        public async void DeleteAuditLineAndroid(DeletableCardViewCellModel item)
        {
            IsBusy = true;
            var removed = await _ticketService.UnVerifyQuantityLine(_ticketId, item.Id);
            IsBusy = false;

            if (removed)
            {
                await Reload();
                ItemWasUncounted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Marks the item when it is not, else unmarks it.
        /// </summary>
        protected async Task ToggleMarked()
        {
            await MarkItem(!ItemMarked);
        }

        /// <summary>
        /// Marks the item.
        /// </summary>
        protected async Task MarkIfUnmarked()
        {
            if (!ItemMarked)
            {
                await MarkItem(true);
            }
        }

        private async Task MarkItem(bool marked)
        {
            IsBusy = true;
            var result = await _ticketService.MarkItemState(_ticketId, _hash, marked);
            IsBusy = false;

            if (result != null)
            {
                ItemMarked = marked;
                ItemStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
