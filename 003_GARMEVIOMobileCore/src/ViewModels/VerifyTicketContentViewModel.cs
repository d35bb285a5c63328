using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The items of one verify ticket: unique items as cards, quantity items as expanded cards
    /// with their expected and verified counts. With createTicket the ticket is created first:
    /// for the user's own tools when the id is empty, else for the entity with that id.
    /// </summary>
    public class VerifyTicketContentViewModel : TicketContentViewModel
    {
        public event EventHandler ItemVerified;
        public event EventHandler ItemUnverified;

        /// <summary>
        /// When set, verified items are left out of the list.
        /// </summary>
        public bool FilterHideVerified { get; set; }

        /// <summary>
        /// Text of the toast shown after an item is verified.
        /// </summary>
        public string VerifiedToast { get; private set; }

        protected override string TicketName => "Verify Ticket";
        protected override string DoneLabel => "Verified";

        public VerifyTicketContentViewModel(Guid id, bool createTicket, string number = null, string assignedTo = null)
            : base(id, createTicket, number, assignedTo)
        {
            InitBase();
        }

        internal override void Init()
        {
            base.Init();

            IsSearchable = false;
            EmptyTypeText = "Items";
            UpdateTitle();
        }

        /// <summary>
        /// Creates the ticket: for the user's own tools when the id is empty.
        /// </summary>
        protected override Task<VerifyTicketModel> CreateTicketFor(Guid entityId)
        {
            return entityId == Guid.Empty
                ? _ticketService.CreateSelfVerifyTicket()
                : _ticketService.CreateVerifyTicket(entityId);
        }

        protected override async Task ListItems(IEnumerable<VerifyTicketItemModel> results)
        {
            var items = results
                .Where(x => !FilterHideVerified || !x.Verified)
                .Select(ToCell)
                .ToList();
            Items.Clear();
            await ItemsAdd(items);
        }

        protected override bool IsMarked(CardViewCellModel cell)
        {
            return cell.IsVerified;
        }

        protected override void SetMarked(CardViewCellModel cell, bool marked)
        {
            cell.IsVerified = marked;
        }

        protected override Task<VerifyTicketItemLineModel> AddLine(Guid itemId, string hash, int quantity)
        {
            return _ticketService.VerifyItem(TicketId, itemId, hash, count: quantity);
        }

        protected override void OnItemMarked(string title)
        {
            VerifiedToast = $"{title} has been successfully verified";
            ItemVerified?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnItemUnmarked()
        {
            ItemUnverified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds a count line of quantity for the item, and marks it verified when isVerified.
        /// </summary>
        public async Task UpdateQuantityItem(int quantity, ExpandedCardViewCellModel model, bool isVerified)
        {
            IsBusy = true;
            var line = await AddLine(model.Id, model.Value, quantity);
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
                OnItemMarked(model.Title);
            }
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("VerifyTicketContentViewModel", type, message);
        }
    }
}
