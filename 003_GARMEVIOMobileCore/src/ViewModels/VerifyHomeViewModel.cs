/*
 * Builds the three navigation cards of the verify home page and reports whether the device is
 * online. Init resolves the device service and fills Cards, so HasInternetConnection and Cards are
 * usable only after Init has run. Each card carries a glyph and a ClassId alongside the title that
 * the page routes by.
 */
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The verify home page: one card per entry point. VerifyHomePage routes the cards by their
    /// titles, so these titles must match its case labels.
    /// </summary>
    public class VerifyHomeViewModel : BaseViewModel
    {
        private IDeviceDataService _deviceDataService;

        /// <summary>
        /// The device service is asked on every read; the answer is not cached.
        /// </summary>
        public bool HasInternetConnection => _deviceDataService.HasInternet();

        public ObservableCollection<IconCardViewCellModel> Cards { get; private set; }

        public VerifyHomeViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            Title = "Verify";
            // Cards are created once in Init, and their order here is the order shown on the page.
            Cards = new ObservableCollection<IconCardViewCellModel>
            {
                new IconCardViewCellModel { Title = "My Open Tickets", Glyph = AlignIcon.checklist, ClassId = "MyOpenTickets" },
                new IconCardViewCellModel { Title = "Verify My Tools", Glyph = AlignIcon.tool_drill, ClassId = "VerifyMyTools" },
                new IconCardViewCellModel { Title = "Verify Tools by Location", Glyph = AlignIcon.location_map, ClassId = "VerifyToolsByLocation" }
            };
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("VerifyHomeViewModel", type, message);
        }
    }
}
