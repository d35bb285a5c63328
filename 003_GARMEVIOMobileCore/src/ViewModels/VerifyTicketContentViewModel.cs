using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The items of one verify ticket: unique items as cards, quantity items as expanded cards
    /// with their expected and verified counts. With createTicket the ticket is created first:
    /// for the user's own tools when the id is empty, else for the entity with that id.
    /// </summary>
    public class VerifyTicketContentViewModel : BaseListingViewModel
    {
        private TicketService _ticketService;
        private readonly Guid _entityId;

        public event EventHandler ItemVerified;
        public event EventHandler ItemUnverified;
        public event EventHandler<CardViewCellModel> UniqueItemInfoClicked;
        public event EventHandler<CardViewCellModel> QuantityItemInfoClicked;

        public Guid TicketId { get; private set; }
        public string TicketNumber { get; private set; }
        public string AssignedTo { get; private set; }
        public bool NewTicket { get; private set; }

        /// <summary>
        /// When set, verified items are left out of the list.
        /// </summary>
        public bool FilterHideVerified { get; set; }

        /// <summary>
        /// Text of the toast shown after an item is verified.
        /// </summary>
        public string VerifiedToast { get; private set; }

        /// <summary>
        /// The item whose audit page was opened last, so the list can return to it.
        /// </summary>
        public Guid? LastDetailItemId { get; set; }

        public VerifyTicketContentViewModel(Guid id, bool createTicket, string number = null, string assignedTo = null)
        {
            NewTicket = createTicket;
            if (createTicket)
            {
                _entityId = id;
            }
            else
            {
                TicketId = id;
            }
            TicketNumber = number;
            AssignedTo = assignedTo;
            InitBase();
        }

        internal override void Init()
        {
            _ticketService = Resolver.Resolve<TicketService>();
            _ticketService.OnApiErrorMessage += VmOnApiErrorMessage;

            IsSearchable = false;
            EmptyTypeText = "Items";
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            Title = string.IsNullOrEmpty(TicketNumber) ? "Verify Ticket" : $"Verify Ticket #{TicketNumber}";
            SubTitle = AssignedTo;
        }

        /// <summary>
        /// Creates the ticket and loads its items.
        /// </summary>
        public async Task CreateTicket()
        {
            IsBusy = true;
            var ticket = _entityId == Guid.Empty
                ? await _ticketService.CreateSelfVerifyTicket()
                : await _ticketService.CreateVerifyTicket(_entityId);
            IsBusy = false;

            if (ticket == null)
            {
                return;
            }

            NewTicket = false;
            TicketId = ticket.Id;
            TicketNumber = ticket.Number;
            AssignedTo = ticket.AssignedTo;
            UpdateTitle();

            await Refresh();
        }

        public override async Task Refresh()
        {
            if (TicketId == Guid.Empty)
            {
                return;
            }

            RefreshCalls++;
            IsBusy = true;
            IsLoading = true;

            var results = await _ticketService.GetVerifyTicketItems(TicketId);

            if (RefreshCalls == 1 && results?.Results != null)
            {
                var items = results.Results
                    .Where(x => !FilterHideVerified || !x.Verified)
                    .Select(ToCell)
                    .ToList();
                Items.Clear();
                await ItemsAdd(items);
            }

            IsLoading = false;
            IsBusy = false;
            RefreshCalls--;
        }

        private CardViewCellModel ToCell(VerifyTicketItemModel item)
        {
            CardViewCellModel cell;
            if (item.IsUniqueItem)
            {
                cell = new CardViewCellModel
                {
                    Detail = $"{item.ManufacturerName} {item.Model}, Item #{item.ItemNumber}",
                };
            }
            else
            {
                cell = new ExpandedCardViewCellModel
                {
                    Detail = $"Item #:{item.ItemNumber}",
                    LeftLabelTag = "Expected",
                    LeftAmount = item.ExpectedCount.ToString(),
                    RightLabelTag = "Verified",
                    RightAmount = item.VerifiedCount.ToString(),
                };
            }

            cell.Id = item.Id;
            cell.Value = item.InventoryHash;
            cell.Title = item.Description;
            cell.Type = item.ItemType;
            cell.GroupedBy = item.GroupedBy;
            cell.ImageUrl = item.ImagePath;
            cell.IsVerified = item.Verified;
            cell.IconUrl = AppInfo.Material.Icons.Info;
            cell.ShowIcon = true;
            cell.IconClickable = true;
            cell.OnClicked += (s, e) =>
            {
                var model = (CardViewCellModel)s;
                LastDetailItemId = model.Id;
                if (model is ExpandedCardViewCellModel)
                {
                    QuantityItemInfoClicked?.Invoke(this, model);
                }
                else
                {
                    UniqueItemInfoClicked?.Invoke(this, model);
                }
            };
            return cell;
        }

        /// <summary>
        /// A tap on a unique item verifies it, or unverifies it when it already is.
        /// </summary>
        public async Task UniqueItemOnTapped(CardViewCellModel item)
        {
            IsBusy = true;
            if (item.IsVerified)
            {
                if (await _ticketService.UnVerifyUniqueItem(TicketId, item.Value))
                {
                    item.IsVerified = false;
                    ItemUnverified?.Invoke(this, EventArgs.Empty);
                }
            }
            else
            {
                var line = await _ticketService.VerifyItem(TicketId, item.Id, item.Value);
                if (line != null && await _ticketService.MarkItemState(TicketId, item.Value, true) != null)
                {
                    item.IsVerified = true;
                    VerifiedToast = $"{item.Title} has been successfully verified";
                    ItemVerified?.Invoke(this, EventArgs.Empty);
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// Adds a count line of quantity for the item, and marks it verified when isVerified.
        /// </summary>
        public async Task UpdateQuantityItem(int quantity, ExpandedCardViewCellModel model, bool isVerified)
        {
            IsBusy = true;
            var line = await _ticketService.VerifyItem(TicketId, model.Id, model.Value, count: quantity);
            IsBusy = false;

            if (line != null && isVerified)
            {
                await MarkQuantityItemVerified(model);
            }
        }

        /// <summary>
        /// Marks the item verified at the quantity already counted.
        /// </summary>
        public async Task MarkQuantityItemVerified(ExpandedCardViewCellModel model)
        {
            IsBusy = true;
            var result = await _ticketService.MarkItemState(TicketId, model.Value, true);
            IsBusy = false;

            if (result != null)
            {
                model.IsVerified = true;
                VerifiedToast = $"{model.Title} has been successfully verified";
                ItemVerified?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("VerifyTicketContentViewModel", type, message);
        }
    }
}
