/*
 * Lists the user's return tickets for the current filter, drafts or submitted, as cards. Init
 * creates the returns service, routes its API errors to the view model and loads through Refresh.
 * Refresh reads CurrentFilter once, fetches drafts or submitted returns, and adds a card for each.
 * _refreshVersion tags each load so that only the latest one adds results and sets its all-loaded
 * flag. ClearMasterList resets the items, page, count and both flags. Setting CurrentFilter only
 * raises a change notice and does not reload by itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Returns.Contracts;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The user's returns of the current filter: drafts, or submitted returns. The returns service
    /// lists each whole, so one load lists them all.
    /// </summary>
    public class ReturnsListingViewModel : BaseListingViewModel
    {
        /// <summary>
        /// Each flag means every return of that status is listed.
        /// </summary>
        public bool DraftAllLoaded = false, SubmittedAllLoaded = false;
        private ReturnsService _returnsService;
        private ReturnStatus _currentFilter;
        /// <summary>
        /// Raised by each Refresh. A load whose number no longer matches when it returns has been
        /// overtaken by a later one.
        /// </summary>
        private int _refreshVersion;

        /// <summary>
        /// A new list is built on each read.
        /// </summary>
        public List<ReturnStatus> Filters => new List<ReturnStatus> {
            ReturnStatus.Draft,
            ReturnStatus.Submitted
        };

        public ReturnStatus CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (_currentFilter == value) return;
                _currentFilter = value;
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        public ReturnsListingViewModel()
        {
            EmptyTypeText = "Returns";
            InitBase();
        }

        internal override async void Init()
        {
            _returnsService = new ReturnsService();
            _returnsService.OnApiErrorMessage += VmOnApiErrorMessage;
            Title = "Returns";
            LogAction(LogActionType.Open);

            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            // For example, loads 1 and 2 start; load 1 returns while _refreshVersion is 2 and is
            // dropped, and load 2 adds its results.
            var version = ++_refreshVersion;
            IsLoading = true;

            // The filter is copied up front so the loaded flag set below matches the list that was
            // fetched, even if CurrentFilter changes while the call is awaited.
            var filter = CurrentFilter;
            var returns = filter == ReturnStatus.Draft
                ? _returnsService.GetDraftReturnsHistory(true)
                : await _returnsService.GetReturnsHistory();

            // A null result adds nothing and leaves both flags as they were.
            if (returns != null && version == _refreshVersion)
            {
                TotalRecordCount = returns.Count;
                if (filter == ReturnStatus.Draft) DraftAllLoaded = true;
                else SubmittedAllLoaded = true;

                await ItemsAdd(returns.Select(ToCard));
            }

            IsLoading = false;
            RefreshCalls--;
        }

        /// <summary>
        /// Call this before a full reload so the list and loaded flags start again together.
        /// </summary>
        public void ClearMasterList()
        {
            Items.Clear();
            Page = 1;
            TotalRecordCount = 0;
            DraftAllLoaded = false;
            SubmittedAllLoaded = false;
        }

        /// <summary>
        /// The title falls back to the location when there is no destination, and a ticket without
        /// a due date gets an empty detail.
        /// </summary>
        private CardViewCellModel ToCard(ReturnTicketViewDto ticket) => new CardViewCellModel
        {
            Id = ticket.Id,
            Title = ticket.ReturnTo ?? ticket.Location,
            Detail = ticket.DueDate.HasValue ? ticket.DueDate.Value.DateTime.ToNiceDate() : "",
            LeftText = ticket.Number.ToString(),
            LabelClassId = ticket.ReturnTo
        };

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("ReturnsListingViewModel", type, message);
    }
}
