using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// One item of a verify ticket, addressed by its inventory key hash: its header, its expected
    /// and counted amounts and its count lines, which can be added, changed and removed; the item
    /// is marked verified or unverified as a whole.
    /// </summary>
    public class VerifyAuditViewModel : TicketItemAuditViewModel
    {
        public event EventHandler QuantityVerifiedWasAdjusted;

        public bool UserCanCreateVerifyTicket { get; private set; }

        public bool ItemVerified
        {
            get => ItemMarked;
            set => ItemMarked = value;
        }

        public string VerifyButtonText => ItemVerified ? "UNVERIFY" : "VERIFY";

        public VerifyAuditViewModel(Guid ticketId, string hash, string assignedTo)
            : base(ticketId, hash, "Verify Item")
        {
            SubTitle = assignedTo;
            InitBase();
        }

        protected override void OnItemMarkedChanged()
        {
            OnPropertyChanged(nameof(ItemVerified));
            OnPropertyChanged(nameof(VerifyButtonText));
        }

        protected override void ReadPermissions(SqlUserPermission permissions)
        {
            UserCanCreateVerifyTicket = permissions.CreateVerifyTicket;
        }

        protected override Task<VerifyTicketItemLineModel> AddLine(int quantity, string notes)
        {
            return _ticketService.VerifyItem(_ticketId, _itemId, _hash, notes, quantity);
        }

        protected override void OnQuantityAdjusted()
        {
            QuantityVerifiedWasAdjusted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Marks the item verified when it is not, else unverified.
        /// </summary>
        public Task ToggleVerified()
        {
            return ToggleMarked();
        }

        /// <summary>
        /// Marks the item verified.
        /// </summary>
        public Task ToolbarVerifyItem()
        {
            return MarkIfUnmarked();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("VerifyAuditViewModel", type, message);
        }
    }
}
