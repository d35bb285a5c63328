/*
 * Lists the priority levels a service request can take, as small cards titled and valued by the
 * level name. Init resolves the request service, sets the search texts, waits on AndroidModalDelay
 * and then loads through Refresh. Refresh calls PriorityLevels, which rebuilds _results from the
 * service, and then adds those cards to Items. RefreshCalls counts loads in flight so that only a
 * load running alone adds its cards. FinishedLoading is raised after every load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.Search
{
    /// <summary>
    /// The priority levels a service request can take; each card carries its level id in
    /// Subdetail, which the selection page reads back.
    /// </summary>
    public class ServiceListingViewModel : BaseListingViewModel
    {
        private List<CardViewCellModel> _results;
        private RequestService _service;

        public ServiceListingViewModel() => InitBase();

        internal async override void Init()
        {
            _service = Resolver.Resolve<RequestService>();
            LogAction(LogActionType.Open);

            SearchBarPlaceholder = "Search Urgency";
            EmptyTypeText = "Urgency";

            await AndroidModalDelay();
            await Refresh();
        }

        public async override Task Refresh()
        {
            RefreshCalls++;

            IsLoading = true;
            await PriorityLevels();

            // A load that returns while another is still running adds nothing. Items is not
            // cleared here, so each lone load appends its cards to what is already listed.
            if (RefreshCalls == 1)
            {
                foreach (CardViewCellModel c in _results)
                    Items.Add(c);
            }

            IsLoading = false;
            RefreshCalls--;
            // Raised whether or not any cards were added.
            FinishedLoading?.Invoke(this, null);
        }

        /// <summary>
        /// The levels come as one list, so every level is listed at once.
        /// </summary>
        public async Task PriorityLevels() => FillResults(await _service.GetPrioritylevel());

        private void FillResults(List<PriorityLevelModel> result)
        {
            // A fresh list is built on each call. A null result leaves it empty and leaves
            // TotalRecordCount unchanged.
            _results = new List<CardViewCellModel>();
            if (result != null)
            {
                TotalRecordCount = result.Count;
                _results.AddRange(result.Select(CardViewCellModel));
            }
        }

        private CardViewCellModel CardViewCellModel(PriorityLevelModel model)
        {
            // Subdetail carries the level id as text; for example, id 2 gives "2".
            return new CardViewCellModel()
            {
                Title = model.Name,
                Value = model.Name,
                Subdetail = model.PriorityLevelId.ToString(),
                CellHeight = AppInfo.Material.Size.CellHeightSmall
            };
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Selected Urgency", type, message);
    }
}
