/*
 * Shows the user's requisition tickets, filtered by status. Refresh appends each fetched page to a
 * master list, _allResults. When a page contains a later status, it marks the earlier status as
 * fully loaded. RefreshType turns the master-list tickets that match CurrentFilter into cards. If
 * none match, it fetches one more page, once per filter. Draft tickets get deletable cards, and
 * deleting one calls RemoveItem, which deletes the ticket through the service before dropping it
 * locally. Init must run before Refresh, because it resolves the services and creates the
 * collections that Refresh and RefreshType use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;
using XLabs.Platform.Services;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class RequisitionsListingViewModel : BaseListingViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Each flag is set when a fetched page contains the next status in the order Draft,
        /// Submitted, InProgress, Completed. Only ClearMasterList resets them.
        /// </summary>
        public bool DraftAllLoaded = false, SubmittedAllLoaded = false, InProgressAllLoaded = false;
        private RequisitionsService _requisitionsService;
        private IDeviceDataService _deviceDataService;
        private bool _userCanRequestItems;
        private RequisitionStatus _currentFilter;

        /// <summary>
        /// Filters that have already triggered an extra page fetch. ClearMasterList does not reset
        /// this list.
        /// </summary>
        private List<RequisitionStatus> _doubleCheckedFilters;
        private List<RequisitionTicketModel> _allResults;

        public bool UserCanRequestItems
        {
            get => _userCanRequestItems;
            set
            {
                if (_userCanRequestItems == value) return;
                _userCanRequestItems = value;
                OnPropertyChanged(nameof(UserCanRequestItems));
            }
        }

        /// <summary>
        /// Builds a new list on every read.
        /// </summary>
        public List<RequisitionStatus> Filters => new List<RequisitionStatus> {
            RequisitionStatus.Draft,
            RequisitionStatus.Submitted,
            RequisitionStatus.InProgress,
            RequisitionStatus.Completed
        };

        public RequisitionStatus CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (_currentFilter == value) return;
                _currentFilter = value;
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        public RequisitionsListingViewModel()
        {
            // Only the starting size: Refresh replaces PageSize with the value the server returns.
            PageSize = 50;
            EmptyTypeText = "Requisitions";
            InitBase();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;

            var ticketResults = await _requisitionsService.GetRequisitionsTickets(Page, PageSize);

            if (ticketResults != null)
            {
                Page = ticketResults.Page;
                PageSize = ticketResults.PageSize;
                TotalRecordCount = ticketResults.TotalRecordCount;

                // Every Refresh adds to _allResults; only the outermost call rebuilds the cards,
                // and a nested call's results are picked up by that outer rebuild.
                _allResults.AddRange(ticketResults.Results);
                // Example: a page holding Draft and Submitted tickets sets only DraftAllLoaded. A
                // page holding only Completed tickets sets only InProgressAllLoaded and leaves the
                // other flags as they were.
                var existingStatusTypes = ticketResults.Results.Select(x => x.StatusType);
                if (existingStatusTypes.Contains(RequisitionStatus.Submitted)) DraftAllLoaded = true;
                if (existingStatusTypes.Contains(RequisitionStatus.InProgress)) SubmittedAllLoaded = true;
                if (existingStatusTypes.Contains(RequisitionStatus.Completed)) InProgressAllLoaded = true;

                // In a nested call, IsLoading stays true until the outer call's RefreshType
                // returns.
                if (RefreshCalls == 1)
                {
                    await RefreshType(false);

                    IsLoading = false;
                }
            }
            else
            {
                IsLoading = false;
            }

            RefreshCalls--;
        }

        /// <summary>
        /// Items and _doubleCheckedFilters are left as they are.
        /// </summary>
        public void ClearMasterList()
        {
            _allResults.Clear();
            DraftAllLoaded = false;
            SubmittedAllLoaded = false;
            InProgressAllLoaded = false;
        }

        /// <summary>
        /// Passing true empties Items, so every matching card is rebuilt. Passing false appends
        /// only tickets that are not shown yet.
        /// </summary>
        public async Task RefreshType(bool clearItems)
        {
            if (clearItems) Items.Clear();

            // This query is lazy, so both Count() and the foreach read _allResults when they run.
            // That means tickets added by the fetch below are included in the loop.
            var itemsMatchingFilter = _allResults.Where(x => x.StatusType == CurrentFilter);

            // Example: with the filter set to Completed and only Draft tickets loaded, one extra
            // page is fetched. On a later call that still finds no match, nothing is fetched.
            if (itemsMatchingFilter.Count() == 0 && !_doubleCheckedFilters.Contains(CurrentFilter))
            {
                _doubleCheckedFilters.Add(CurrentFilter);
                await FetchNextPage();
            }

            // Only non-draft cards advance the counter. The first of them is LightGray, the second
            // Transparent, and so on, and the count restarts at 1 on each call.
            var count = 1;

            foreach (var ticketItem in itemsMatchingFilter)
            {
                // Tickets whose number already shows as a card are skipped, so appended pages and
                // the cards the extra fetch's nested refresh added do not duplicate rows.
                if (Items.Select(x => x.LeftText).ToList().Contains(ticketItem.Number.ToString())) continue;
                if (ticketItem.StatusType == RequisitionStatus.Draft)
                {
                    var item = new DeletableCardViewCellModel
                    {
                        Title = ticketItem.DeliverToName,
                        Detail = ticketItem.DueDate.HasValue ? ticketItem.DueDate.Value.ToNiceDate() : "",
                        LeftText = ticketItem.Number.ToString(),
                        Id = ticketItem.Id ?? Guid.Empty,
                        LabelClassId = ticketItem.DeliverToName
                    };

                    // The handler deletes by the cell's Id, which is Guid.Empty when the ticket
                    // had no Id.
                    item.OnDelete += (s, e) =>
                    {
                        var model = s as DeletableCardViewCellModel;
                        if (model != null)
                        {
                            RemoveItem(model.Id);
                        }
                    };

                    ItemsAdd(item);
                }
                else
                {
                    var requestItem = new CardViewCellModel
                    {
                        Title = ticketItem.DeliverToName,
                        Detail = ticketItem.DueDate.HasValue ? ticketItem.DueDate.Value.ToNiceDate() : "",
                        LeftText = ticketItem.Number.ToString(),
                        Id = ticketItem.Id ?? Guid.Empty,
                        IsRequisitionRequestTicket = ticketItem.IsRequisitionRequestTicket,
                        CellBackgroundColour = ((count % 2) == 0) ? Xamarin.Forms.Color.Transparent : Xamarin.Forms.Color.LightGray
                    };
                    count++;
                    ItemsAdd(requestItem);
                }
            }
        }

        /// <summary>
        /// UserCanRequestItems stays false when no permissions are returned.
        /// </summary>
        internal override async void Init()
        {
            _requisitionsService = Resolver.Resolve<RequisitionsService>();
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();

            _requisitionsService.OnApiErrorMessage += VmOnApiErrorMessage;

            Title = "My Requests";
            Items = new System.Collections.ObjectModel.ObservableCollection<CardViewCellModel>();
            _allResults = new List<RequisitionTicketModel>();
            _doubleCheckedFilters = new List<RequisitionStatus>();

            var permissions = _appService.GetPermissions();

            if (permissions != null)
            {
                UserCanRequestItems = permissions.CreateRequisitionsTicket;
            }

            await Refresh();
        }

        /// <summary>
        /// The card and the master-list entry are removed only after the service reports that the
        /// delete succeeded.
        /// </summary>
        public async void RemoveItem(Guid ticketId)
        {
            var ticketItemToRemove = _allResults.First(x => x.Id == ticketId);

            if (await _requisitionsService.DeleteRequisitionsTicket(ticketItemToRemove))
            {
                var itemToRemove = Items.First(x => x.Id == ticketId);

                // Items is changed on the main thread, while _allResults is updated right away on
                // the calling thread.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(delegate
                {
                    Items.Remove(itemToRemove);
                });

                _allResults.Remove(ticketItemToRemove);
            }
        }


        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("RequestListingViewModel", type, message);
        }
    }
}
