/*
 * Builds the count inventory home page: three icon cards with titles, glyphs and ClassId keys, and
 * a live check for internet access.
 */
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The count inventory home page: one card per entry point. CountInventoryHomePage routes the
    /// cards by their titles, so these titles must match its case labels.
    /// </summary>
    public class CountInventoryHomeViewModel : BaseViewModel
    {
        /// <summary>
        /// Set in Init, so HasInternetConnection needs Init to have run first.
        /// </summary>
        private IDeviceDataService _deviceDataService;

        /// <summary>
        /// Asks the device service on every read; the value is not cached.
        /// </summary>
        public bool HasInternetConnection => _deviceDataService.HasInternet();

        public ObservableCollection<IconCardViewCellModel> CardCells { get; private set; }

        public CountInventoryHomeViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            Title = "Count Inventory";
            // A new collection is built on each Init, replacing any earlier one; the cards appear
            // in the order they are listed here.
            CardCells = new ObservableCollection<IconCardViewCellModel>
            {
                new IconCardViewCellModel { Title = "My Open Tickets", Glyph = AlignIcon.checklist, ClassId = "MyOpenTickets" },
                new IconCardViewCellModel { Title = "Count Location or Employee", Glyph = AlignIcon.location_map, ClassId = "CountLocationOrEmployee" },
                new IconCardViewCellModel { Title = "Create New Count Ticket", Glyph = AlignIcon.add, ClassId = "CreateNewCountTicket" }
            };
        }

        /// <summary>
        /// Logs under the class name, with the action type and optional message.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("CountInventoryHomeViewModel", type, message);
        }
    }
}
