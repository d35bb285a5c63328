using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Enums;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the locations that matched a scan for the express ticket, so the user can choose one:
    /// the transfer's entity choice, whose list cannot be pulled to refresh.
    /// </summary>
    public class ExpressEntitySearchViewModel : TransferEntitySearchViewModel
    {
        /// <summary>
        /// The rows come from the scan, so pulling the list has nothing to reload.
        /// </summary>
        public bool PullToRefreshAllowed => false;

        public ExpressEntitySearchViewModel(IEnumerable<CardViewCellModel> scannedItems) : base(scannedItems)
        {
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(ExpressEntitySearchViewModel), type, message);
        }
    }
}
