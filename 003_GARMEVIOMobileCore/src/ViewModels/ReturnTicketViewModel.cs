/*
 * Shows one submitted return ticket. Init creates the returns service, routes its API error
 * messages to the view model and loads through Refresh. Refresh fetches the ticket by the id given
 * to the constructor, sets the title and the to and from texts, and turns each ticket line into a
 * card that the base listing's ItemsAdd shows. RefreshCalls, shared with the base listing, counts
 * loads in flight so that only a load that returns alone fills the page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Returns.Contracts;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// One submitted return: where it goes to and comes from, and its items as cards. The returns
    /// service loads the whole ticket, so one load shows it all.
    /// </summary>
    public class ReturnTicketViewModel : BaseListingViewModel
    {
        private readonly Guid _returnTicketId;
        private ReturnsService _returnsService;
        private string _returnTo;
        private string _returnFrom;

        public string ReturnTo
        {
            get => _returnTo;
            private set
            {
                // string.Equals also treats null to null as unchanged, so no change notice is
                // raised when the text stays the same.
                if (string.Equals(_returnTo, value))
                    return;

                _returnTo = value;
                OnPropertyChanged(nameof(ReturnTo));
            }
        }

        public string ReturnFrom
        {
            get => _returnFrom;
            private set
            {
                if (string.Equals(_returnFrom, value))
                    return;

                _returnFrom = value;
                OnPropertyChanged(nameof(ReturnFrom));
            }
        }

        public ReturnTicketViewModel(Guid returnTicketId)
        {
            _returnTicketId = returnTicketId;
            InitBase();
        }

        /// <summary>
        /// Being async void, Init gives control back to its caller at the first await, before the
        /// ticket has loaded.
        /// </summary>
        internal override async void Init()
        {
            _returnsService = new ReturnsService();
            _returnsService.OnApiErrorMessage += VmOnApiErrorMessage;
            LogAction(LogActionType.Open);

            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;

            var ticket = await _returnsService.GetReturnsItems(_returnTicketId);

            // A load adds its results only if no other load is still running when it returns. For
            // example, load A starts and then load B starts; A returns while B runs and is
            // dropped, and B returns alone and adds. A null ticket leaves the page unchanged.
            if (ticket != null && RefreshCalls == 1)
            {
                // The title joins the ticket number and its destination with a space.
                Title = $"{ticket.Number} {ticket.ReturnTo}";
                ReturnTo = ticket.ReturnTo;
                ReturnFrom = ticket.Location;

                if (ticket.Items != null)
                {
                    // The whole line list arrives in one response, so its count is the total
                    // record count.
                    TotalRecordCount = ticket.Items.Count;
                    await ItemsAdd(ticket.Items.Select(ToCard));
                }
            }

            IsLoading = false;
            RefreshCalls--;
        }

        /// <summary>
        /// The badge shows only for a quantity above 0, and the template icon is the fallback image
        /// for an item without one.
        /// </summary>
        private CardViewCellModel ToCard(ReturnTicketLineDto item) => new CardViewCellModel
        {
            Id = item.ModelId,
            Title = item.Description,
            ImageUrl = item.ImageUrl,
            DefaultNoImage = "template_icon.png",
            QuantityValue = item.Quantity,
            ShowBadge = item.Quantity > 0
        };

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("ReturnTicketViewModel", type, message);
    }
}
