using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A line of the express ticket: a transfer line plus the expected quantity and whether it is
    /// requested (ShouldTransfer) and ticked (IsSelected).
    /// </summary>
    public class SqlExpressTicketItem : SqlTransferItem
    {
        public int? Expected { get; set; }
        public bool IsSelected { get; set; }
        public bool ShouldTransfer { get; set; }
    }
}
