/*
 * Lists tickets, and in count mode opens a count-inventory page for the chosen card; otherwise it
 * opens a verify ticket content page. Value is split on '|', and its first and last parts are
 * passed on. For the verify page these become the number and the assignee. A Value with no '|'
 * passes the same text for both.
 */
using System;
using System.Linq;

using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class VerifyTicketListingPage : BaseListingPage
    {
        private readonly bool _isCount;

        public VerifyTicketListingPage(bool isCount = false)
        {
            _isCount = isCount;
            InitBase();
        }

        private VerifyTicketListingViewModel ViewModel => BindingContext as VerifyTicketListingViewModel;

        internal override async void GotoItem(CardViewCellModel model)
        {
            var values = model.Value.Split('|');

            if (_isCount)
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new CountInventoryContentPage(
                        model.Id,
                        model.IsStockpoint,
                        false,
                        values.First(),
                        values.Last()),
                        false);
                    // Only in count mode, RemovePages is called with this listing page's type
                    // after the push completes.
                    RemovePages(false, typeof(VerifyTicketListingPage));
                    AppInfo.FinishedNavProcess();
                }
            }
            else
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new VerifyTicketContentPage(model.Id, false, values.First(), values.Last()), false);
                    AppInfo.FinishedNavProcess();
                }
            } 
        }

        public override void Init()
        {
            // The count flag is forwarded so the view model can serve either mode.
            BindingContext = new VerifyTicketListingViewModel(_isCount);
        }
    }
}
