using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;

namespace GARMEVIO.Mobile.Core.ViewModels.Count
{
    /// <summary>
    /// One item of a count ticket, addressed by its inventory key hash: its header, its expected
    /// and counted amounts and its count lines, which can be added, changed and removed; the item
    /// is marked counted or uncounted as a whole.
    /// </summary>
    public class CountInventoryAuditViewModel : TicketItemAuditViewModel
    {
        public event EventHandler QuantityCountWasAdjusted;

        public bool UserCanCreateCountTicket { get; private set; }

        public bool ItemCounted
        {
            get => ItemMarked;
            set => ItemMarked = value;
        }

        public string CountButtonText => ItemCounted ? "UNCOUNT" : "COUNT";

        public CountInventoryAuditViewModel(Guid ticketId, string hash, Guid lineId)
            : base(ticketId, hash, "Count Item")
        {
            InitBase();
        }

        protected override void OnItemMarkedChanged()
        {
            OnPropertyChanged(nameof(ItemCounted));
            OnPropertyChanged(nameof(CountButtonText));
        }

        protected override void ReadPermissions(SqlUserPermission permissions)
        {
            UserCanCreateCountTicket = permissions.CreateCountTicket;
        }

        protected override Task<VerifyTicketItemLineModel> AddLine(int quantity, string notes)
        {
            return _ticketService.AddItemToCountTicket(_itemId, _ticketId, _hash, quantity, notes);
        }

        protected override void OnQuantityAdjusted()
        {
            QuantityCountWasAdjusted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Marks the item counted when it is not, else uncounted.
        /// </summary>
        public Task ToggleCounted()
        {
            return ToggleMarked();
        }

        /// <summary>
        /// Marks the item counted.
        /// </summary>
        public Task ToolbarCountItem()
        {
            return MarkIfUnmarked();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("CountInventoryAuditViewModel", type, message);
        }
    }
}
