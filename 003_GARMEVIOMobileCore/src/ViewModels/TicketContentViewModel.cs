using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The items of one count or verify ticket: unique items as cards, quantity items as expanded
    /// cards with their expected and done amounts. With createTicket the ticket is created first
    /// for the entity with the id given. Shared by CountInventoryContentViewModel and
    /// VerifyTicketContentViewModel, which name the mark (counted or verified) their own way.
    /// </summary>
    public abstract class TicketContentViewModel : BaseListingViewModel
    {
        protected TicketService _ticketService;
        private readonly Guid _entityId;
        private int _refreshVersion;

        public event EventHandler<CardViewCellModel> UniqueItemInfoClicked;
        public event EventHandler<CardViewCellModel> QuantityItemInfoClicked;

        public Guid TicketId { get; private set; }
        public string TicketNumber { get; private set; }
        public string AssignedTo { get; private set; }
        public bool NewTicket { get; private set; }

        /// <summary>
        /// The item whose audit page was opened last, so the list can return to it.
        /// </summary>
        public Guid? LastDetailItemId { get; set; }

        /// <summary>
        /// The ticket's name in the title ("Count Ticket").
        /// </summary>
        protected abstract string TicketName { get; }

        /// <summary>
        /// The label of a quantity item's done amount ("Counted").
        /// </summary>
        protected abstract string DoneLabel { get; }

        protected TicketContentViewModel(Guid id, bool createTicket, string number, string assignedTo)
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
        }

        internal override void Init()
        {
            _ticketService = Resolver.Resolve<TicketService>();
            _ticketService.OnApiErrorMessage += VmOnApiErrorMessage;
        }

        protected void UpdateTitle()
        {
            Title = string.IsNullOrEmpty(TicketNumber) ? TicketName : $"{TicketName} #{TicketNumber}";
            SubTitle = AssignedTo;
        }

        /// <summary>
        /// Creates the ticket and loads its items.
        /// </summary>
        public async Task CreateTicket()
        {
            IsBusy = true;
            var ticket = await CreateTicketFor(_entityId);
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

        protected abstract Task<VerifyTicketModel> CreateTicketFor(Guid entityId);

        public override async Task Refresh()
        {
            if (TicketId == Guid.Empty)
            {
                return;
            }

            RefreshCalls++;
            var version = ++_refreshVersion;
            IsBusy = true;
            IsLoading = true;

            var results = await _ticketService.GetVerifyTicketItems(TicketId);

            if (version == _refreshVersion && results?.Results != null)
            {
                await ListItems(results.Results);
            }

            IsLoading = false;
            IsBusy = false;
            RefreshCalls--;
            OnRefreshed();
        }

        /// <summary>
        /// Lists the ticket's items just loaded.
        /// </summary>
        protected abstract Task ListItems(IEnumerable<VerifyTicketItemModel> items);

        /// <summary>
        /// Runs when a refresh of a ticket has finished.
        /// </summary>
        protected virtual void OnRefreshed()
        {
        }

        protected CardViewCellModel ToCell(VerifyTicketItemModel item)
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
                    RightLabelTag = DoneLabel,
                    RightAmount = item.VerifiedCount.ToString(),
                };
            }

            cell.Id = item.Id;
            cell.Value = item.InventoryHash;
            cell.Title = item.Description;
            cell.Type = item.ItemType;
            cell.GroupedBy = item.GroupedBy;
            cell.ImageUrl = item.ImagePath;
            SetMarked(cell, item.Verified);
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
        /// Whether the card shows its item marked.
        /// </summary>
        protected abstract bool IsMarked(CardViewCellModel cell);

        protected abstract void SetMarked(CardViewCellModel cell, bool marked);

        /// <summary>
        /// Adds a count line of quantity for the item to the ticket.
        /// </summary>
        protected abstract Task<VerifyTicketItemLineModel> AddLine(Guid itemId, string hash, int quantity);

        /// <summary>
        /// Sets the toast for the item titled so and raises the subclass's event for it marked.
        /// </summary>
        protected abstract void OnItemMarked(string title);

        /// <summary>
        /// Raises the subclass's event for an item unmarked.
        /// </summary>
        protected abstract void OnItemUnmarked();

        /// <summary>
        /// A tap on a unique item marks it, or unmarks it when it already is.
        /// </summary>
        public async Task UniqueItemOnTapped(CardViewCellModel item)
        {
            IsBusy = true;
            if (IsMarked(item))
            {
                if (await _ticketService.UnVerifyUniqueItem(TicketId, item.Value))
                {
                    SetMarked(item, false);
                    OnItemUnmarked();
                }
            }
            else
            {
                var line = await AddLine(item.Id, item.Value, 1);
                if (line != null && await _ticketService.MarkItemState(TicketId, item.Value, true) != null)
                {
                    SetMarked(item, true);
                    OnItemMarked(item.Title);
                }
            }
            IsBusy = false;
        }
    }
}
