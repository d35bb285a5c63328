/*
 * Lists the items of one category while building a requisition and sets IsFromReqPage on the
 * shared listing page. Tapping an item's info opens its ModelDetailPage. The close button is
 * hidden while that page is shown and restored when it raises Closed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using System;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;
using GARMEVIO.Mobile.Shared;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ReqTicketItemListingPage : ItemListingPage
    {

        ReqTicketToolListingViewModel ViewModel => BindingContext as ReqTicketToolListingViewModel;

        public ReqTicketItemListingPage(string categoryId) : base(false, "")
        {
            // The binding context is set before InitBase, since InitBindings dereferences
            // ViewModel to subscribe to its events.
            this.BindingContext = new ReqTicketToolListingViewModel(categoryId);
            InitBase();
        }

        public override void Init()
        {
            IsFromReqPage = true;
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    IsBusy = true;
                    ModelDetailPage page = ViewModel.GetModelPage(e.Id);
                    // GetModelPage may return null. In that case nothing is pushed, but IsBusy and
                    // the navigation process are still released.
                    if (page != null)
                    {
                        page.Closed += (sender, args) =>
                        {
                            AddCloseButton();
                        };
                        RemoveCloseButton();
                        await NavigateTo(page, false, true);
                    }
                    IsBusy = false;
                    AppInfo.FinishedNavProcess();
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
