using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A line of the pending transfer ticket: a move line plus the pick ticket line it was picked
    /// from.
    /// </summary>
    public class SqlTransferItem : SqlMoveItem
    {
        public Guid? PickTicketPickedId { get; set; }
    }
}
