/*
 * Loads pick tickets for the chosen status one page at a time and turns each into a list cell. The
 * constructor resolves the pick service and calls InitBase, and Init then starts an empty
 * PickTicketList and runs the first Refresh. Refresh fetches a page using the current filter,
 * sort, Page and PageSize, and adopts the paging values the server returns. If no newer refresh
 * has started, it appends both the display cells and the raw models. ReloadCells resizes the
 * existing cells to match ShowCellDetails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PickTicketListingViewModel : BaseListingViewModel, INotifyPropertyChanged
    {
		PickService _pickService;
		private int _refreshVersion;
		public PickSortType CurrentSortingType;

		public bool ShowCellDetails;
		public List<PickTicketModel> PickTicketList;

        /// <summary>
        /// A new list is built on each get, holding the three statuses offered as filters in
        /// display order.
        /// </summary>
        public List<PickTicketStatus> Filters
        {
            get
            {
                return new List<PickTicketStatus>
                {
                    PickTicketStatus.ReadyToPick,
					PickTicketStatus.InProgress,
					PickTicketStatus.Complete
				};
            }
        }

		PickTicketStatus _currentFilter;

		public PickTicketStatus CurrentFilter
		{
			get
			{
				return _currentFilter;
			}
			set
			{
				// Setting the same status again raises no change notification.
				if (_currentFilter == value)
					return;
				_currentFilter = value;
				OnPropertyChanged();
			}
		}

        public PickTicketListingViewModel()
        {
			_pickService = Resolver.Resolve<PickService>();
			InitBase();
		}

        internal override async void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Pick Tickets";
			PickTicketList = new List<PickTicketModel>();
			await Refresh();
		}

        public async override Task Refresh()
        {
			// RefreshCalls counts overlapping refreshes; only the most recent refresh adds its
			// results, so concurrent calls cannot add the same page twice.
			RefreshCalls++;
			// This call keeps its own number. If another Refresh starts while this one awaits the
			// service, _refreshVersion moves on and this call's page is dropped.
			var version = ++_refreshVersion;

			IsBusy = true;
			var resultSet = await _pickService.GetPickTickets(CurrentFilter, CurrentSortingType, Page, PageSize);
			// A null result set leaves the list as it was; the counter is still decremented.
			if (resultSet == null)
            {
				IsBusy = false;
				RefreshCalls--;
				return;
            }

			// The server's paging values replace the requested ones, so the next call asks with
			// what the server reported.
			Page = resultSet.Page;
			PageSize = resultSet.PageSize;
			TotalRecordCount = resultSet.TotalRecordCount;

			// Select is deferred, so cells are only built when ToList runs inside the version
			// check. A missing due date becomes an empty string and a missing Id becomes
			// Guid.Empty. With ShowCellDetails the height doubles: a CellHeightLarge of 48 gives
			// 96.
			var newPickTickets = resultSet.Results.Select(x => new PickTicketInformationCellModel
			{
				Title = x.For,
				NeededDate = x.DueDate?.ToString("d") ?? "",
				RequestedDate = x.RequestDate.ToString("d"),
				CreatorName = "By " + x.RequestedBy,
				TicketNumber = x.TicketNumber,
				RequisitionNumber = x.RequisitionNumber,
				CellHeight = ShowCellDetails ? AppInfo.Material.Size.CellHeightLarge * 2 : AppInfo.Material.Size.CellHeightLarge,
				Id = x.Id ?? Guid.Empty
			});

			if (version == _refreshVersion)
            {
				foreach (var pc in newPickTickets.ToList())
				{
					pc.ExpandedCell = ShowCellDetails;
					ItemsAdd(pc);
				}

				// The raw models are appended in the same order as the cells added just above.
				PickTicketList.AddRange(resultSet.Results);
				IsBusy = false;
			}

			IsBusy = false;
			RefreshCalls--;
		}

        public async override Task Reset(int pageSize = 25)
        {
			PickTicketList.Clear();
			await base.Reset(25);
        }

		public void ReloadCells()
		{
			for (var i = 0; i < Items.Count; i++)
			{
				// Detailed cells get twice CellHeightMedium and the others get CellHeightSmall,
				// not the large height Refresh uses. The cast assumes every entry in Items is a
				// PickTicketInformationCellModel.
				Items[i].CellHeight = ShowCellDetails ? AppInfo.Material.Size.CellHeightMedium * 2 : AppInfo.Material.Size.CellHeightSmall;
				((PickTicketInformationCellModel)Items[i]).ExpandedCell = ShowCellDetails;
			}
		}

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
			// Tags log entries with this view model's name.
			Log("PickTicketListingViewModel", type, message);
    }
	}
}
