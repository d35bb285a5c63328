/*
 * Loads a paged list of key/value service entries from RequestService and shows each as a small
 * card in a searchable listing. Init resolves the service, logs the open, sets the search and
 * empty-state labels, waits for the Android modal delay and then refreshes. Refresh fetches the
 * current page into _results and copies it into Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.Service
{
    public class ServiceListingKVPViewModel : BaseListingViewModel
    {
        private List<CardViewCellModel> _results;
        private RequestService _service;

        public ServiceListingKVPViewModel() => InitBase();

        internal async override void Init()
        {
            _service = Resolver.Resolve<RequestService>();
            LogAction(LogActionType.Open);

            SearchBarPlaceholder = "Search Service";
            EmptyTypeText = "Service";

            await AndroidModalDelay();
            await Refresh();
        }

        public async override Task Refresh()
        {
            RefreshCalls++;

            IsLoading = true;
            await ServiceKVPList();

            // RefreshCalls counts refreshes in progress, so results are appended only when this is
            // the sole active refresh; if another overlapped, the count is above 1 and this pass
            // adds nothing.
            if(RefreshCalls == 1)
            {
                foreach (CardViewCellModel c in _results)
                    Items.Add(c);
            }

            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }

        public async Task ServiceKVPList() => FillResults(await _service.GetServiceKVPList(Page, PageSize));
        private void FillResults(PagedResultSet<DescriptionRequests> result)
        {
            _results = new List<CardViewCellModel>();
            // A null result leaves _results empty and the paging fields unchanged.
            if (result != null)
            {
                Page = result.Page;
                PageSize = result.PageSize;
                TotalRecordCount = result.TotalRecordCount;

                _results.AddRange(result.Results.Select(CardViewCellModel));
            }
        }

        /// <summary>
        /// The entry's Key becomes both the card's Title and Value, while the entry's Value becomes
        /// the card Id.
        /// </summary>
        private CardViewCellModel CardViewCellModel(DescriptionRequests model) 
        {
            return new CardViewCellModel()
            {
                Title = model.Key,
                Value = model.Key,
                Id = model.Value,
                CellHeight = AppInfo.Material.Size.CellHeightSmall
            };
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Selected Service", type, message);
    }
}
