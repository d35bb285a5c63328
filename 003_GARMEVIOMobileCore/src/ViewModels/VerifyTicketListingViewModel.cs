/*
 * Shows a paged list of tickets whose title reads Count or Verify depending on the constructor
 * flag. Init resolves the ticket service, subscribes to its API error event and loads the first
 * page. Refresh fetches a page and maps each ticket to a card.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class VerifyTicketListingViewModel : BaseListingViewModel
    {
		private TicketService _ticketService;
		private readonly bool _isCount;

		public VerifyTicketListingViewModel(bool isCount)
		{
			_isCount = isCount;
			InitBase();
		}

		public override async Task Refresh()
		{
			// RefreshCalls counts refreshes in progress. Items are added only if this call is the
			// only one still running when its results arrive, so results from overlapping
			// refreshes are dropped.
			RefreshCalls++;
			IsLoading = true;

			var results = await _ticketService.GetVerifyTickets(Page, PageSize);
			if (results != null)
			{
				// The paging values are taken from the response.
				Page = results.Page;
				PageSize = results.PageSize;
				TotalRecordCount = results.TotalRecordCount;
				// For example, Number 42 with no AssignedTo gives Title "" and Value "42|". A
				// ticket whose StockpointId is Guid.Empty is not marked as a stockpoint.
				var items = results.Results.Select(x =>
					new CardViewCellModel
					{
						Title = x.AssignedTo ?? "",
						Detail = x.Number + "    Created on " + x.CreatedOn.ToNiceStamp(),
						Id = x.Id,
						Value = x.Number + "|" + x.AssignedTo,
						IsStockpoint = (x.StockpointId != Guid.Empty),
						CellHeight = AppInfo.Material.Size.CellHeightLarger,
					});

				if (RefreshCalls == 1)
				{
					await ItemsAdd(items.ToList());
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
		/// This method is async void, so callers cannot await the first load.
		/// </summary>
		internal override async void Init()
		{
			_ticketService = Resolver.Resolve<TicketService>();
			_ticketService.OnApiErrorMessage += VmOnApiErrorMessage;

			IsSearchable = false;
			Title = (_isCount ? "Count" : "Verify") + " Tickets";

			await Refresh();
		}

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
		{
			Log("VerifyTicketListingViewModel", type, message);
		}
	}
}
