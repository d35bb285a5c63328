/*
 * Shows the model lines of one pick ticket and keeps a count of its untransferred items. The
 * constructor stores the ticket id, name and starting status, resolves the pick service and calls
 * InitBase; Init only sets the titles. Refresh fetches up to 1000 lines for the filter and sorts
 * them locally. It keeps the sorted set in LastPickTicketModelList and builds card cells whose
 * info icon raises ItemInfoClicked with the line's model Id. A refresh that is still the newest
 * adds the cells and recounts TransferAmount, and each refresh with a non-null result raises
 * FinishedRefreshing.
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
    public class PickTicketModelListingViewModel : BaseListingViewModel, INotifyPropertyChanged
    {
        public PickService _pickService;

        Guid _ticketId;
        string _ticketName;
        private int _refreshVersion;

        /// <summary>
        /// Raised once the Complete status call returns, whatever that call's result.
        /// </summary>
        public event EventHandler PickMarkedAsCompleted;

        // initial status of the pick ticket
        public PickTicketStatus TicketStatus;

		/// <summary>
		/// A new list is built on each get, offering All and Unpicked.
		/// </summary>
		public List<PickItemStatus> Filters
        {
            get
            {
                return new List<PickItemStatus>
                {
                    PickItemStatus.All,
                    PickItemStatus.Unpicked
                };
            }
        }

		PickItemStatus _currentFilter;

		public PickItemStatus CurrentFilter
		{
			get => _currentFilter;
			set
			{
				if (_currentFilter == value)
					return;
				_currentFilter = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Number of this ticket's items not yet transferred, as set by PickTicketTransferAmount.
		/// </summary>
		public int TransferAmount;
		public PickItemSortType CurrentSortingType;

        IEnumerable<PickModelModel> _lastPickTicketModelList;

        /// <summary>
        /// Holds the sorted lines before the Unpicked filter drops any, so it can hold more lines
        /// than the cells show. It is set by every refresh with a result, including one that a
        /// newer refresh has overtaken.
        /// </summary>
        public IEnumerable<PickModelModel> LastPickTicketModelList
        {
            get => _lastPickTicketModelList;
            private set
            {
                if (Equals(_lastPickTicketModelList, value))
                    return;
                _lastPickTicketModelList = value;
                OnPropertyChanged();
            }
        }

        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;
        public event EventHandler FinishedRefreshing;

		public PickTicketModelListingViewModel(Guid ticketId, string ticketName, PickTicketStatus ticketStatus)
        {
            _ticketId = ticketId;
            _ticketName = ticketName;
            TicketStatus = ticketStatus;
            _pickService = Resolver.Resolve<PickService>();
			InitBase();
		}

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Pick Ticket";
            SubTitle = _ticketName;
        }

        public async override Task Refresh()
        {
			RefreshCalls++;
			var version = ++_refreshVersion;
			// The page size is fixed at 1000 whatever PageSize holds; the server's values then
			// replace Page and PageSize.
			var resultSet = await _pickService.GetPickTicketModels(_ticketId, CurrentFilter, Page, 1000);
			// A null result adds nothing and raises no FinishedRefreshing.
			if (resultSet == null)
			{
				RefreshCalls--;
				return;
			}

            Page = resultSet.Page;
            PageSize = resultSet.PageSize;
            TotalRecordCount = resultSet.TotalRecordCount;

            // Sorting is done here on the fetched page, not by the server.
            var results = SortResults(resultSet.Results);
			LastPickTicketModelList = results;

			var resultItems = new List<ExpandedCardViewCellModel>();
			foreach (var r in results)
			{
					// With the Unpicked filter, a line is skipped when it is picked but not yet
					// transferred, or when its picked amount has reached the request. For example,
					// requested 5 and picked 5 is skipped, while requested 5 and picked 3, not
					// flagged picked, stays. The same test sets the cell's IsPicked below, so
					// under All such lines show as picked.
					if (CurrentFilter == PickItemStatus.Unpicked && ((r.IsPicked && !r.IsTransferred) || (r.RequestedAmount <= r.PickedAmount)))
					{
						continue;
					}
				// Id holds the line's model Id, which the click handler passes on.
				ExpandedCardViewCellModel cell = new ExpandedCardViewCellModel
					{
						Title = r.Description,
						Detail = string.Concat(r.Manufacturer, ExtensionHelpers.PrefixComma(r.Model), r.Model).TrimStartPrefixComma() + "\nBin " + r.Bin,
						CellHeight = AppInfo.Material.Size.CellHeightLarge + AppInfo.Material.Size.CellHeightSmall,
						Id = r.ModelId,
						ImageUrl = r.ImageUrl,
						IconUrl = AppInfo.Material.Icons.Info,
						IconClickable = true,
						LeftLabelTag = "Req.",
						MiddleLabelTag = "Picked",
						RightLabelTag = "Bal.",
						IsPicked = r.IsPicked && !r.IsTransferred || (r.RequestedAmount <= r.PickedAmount),
						LeftAmount = r.RequestedAmount.ToString(),
						MiddleAmount = r.PickedAmount.ToString(),
						RightAmount = r.BalanceAmount.ToString()
					};
				// The handler casts the sender to CardViewCellModel and reports that cell's Id.
				cell.OnClicked += (s, e) =>
				{
					var clickedCell = (CardViewCellModel)s;
					ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs { Id = clickedCell.Id });
				};
		 		resultItems.Add(cell);

			}

			// Only the most recently started refresh adds cells and recounts transfers; older calls
			// do the fetch and raise FinishedRefreshing without changing Items.
			if (version == _refreshVersion)
            {
                foreach (var cell in resultItems)
                {
                    ItemsAdd(cell);
                }
                // The recount is awaited before FinishedRefreshing, so handlers of that event see
                // the updated TransferAmount.
                await PickTicketTransferAmount();
            }

            FinishedRefreshing?.Invoke(this, null);
			RefreshCalls--;
		}

		/// <summary>
		/// Orders by bin, category or description using OrderBy, which is stable and deferred. Any
		/// other sort type keeps the server's order.
		/// </summary>
		IEnumerable<PickModelModel> SortResults(IEnumerable<PickModelModel> results)
        {
            switch (CurrentSortingType)
            {
				case PickItemSortType.SortByBin:
					return results.OrderBy(x => x.Bin);
				case PickItemSortType.SortByCategory:
					return results.OrderBy(x => x.Category);
				case PickItemSortType.SortByDescription:
					return results.OrderBy(x => x.Description);
			}

            return results;
        }

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
			Log("PickTicketModelListingViewModel", type, message);
        }

		async Task PickTicketTransferAmount()
        {
			// Reads one page of up to 1000 of the ticket's items and counts those with
			// IsTransferred false; items beyond that page are not counted.
			var results = await _pickService.GetAllPickTicketItems(_ticketId, 1, 1000);
			TransferAmount = results.Results.Where(x => x.IsTransferred == false).Count();
		}

		public async Task MarkTicketAsCompleted()
        {
			await _pickService.SetPickTicketStatus(_ticketId, PickTicketStatus.Complete);
			PickMarkedAsCompleted?.Invoke(this, null);
		}
	}
}
