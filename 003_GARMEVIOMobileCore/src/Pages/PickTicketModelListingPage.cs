/*
 * Lists the models on one pick ticket, with filter segments, sort options and optional transfer
 * and completion actions. The constructor stores the ticket's id, name, model and status before
 * calling InitBase. Init later reads those fields to build the view model and the segment control,
 * and it resolves the AppService whose permissions decide which actions appear. Tapping an item
 * opens a PickTicketModelCarouselPage, and the info action on an item opens ModelDetailPage. When
 * the view model reports the ticket as completed, this page pops itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class PickTicketModelListingPage : BaseListingPage
    {
        #region --- fields ---

        private Guid _ticketId;
        private string _ticketName;
        private GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl _typePicker;
        private PickTicketModel _pickTicket;
        private PickTicketStatus _ticketStatus;
        /// <summary>
        /// Resolved in Init. InitVisual and ShowSortActions read the user's permissions from it.
        /// </summary>
        private Services.AppService _appService;

        #endregion

        #region --- binding context ---

        PickTicketModelListingViewModel ViewModel => BindingContext as PickTicketModelListingViewModel;

        #endregion

        #region --- constructors ---

        public PickTicketModelListingPage(Guid ticketId, string ticketName, PickTicketModel pickTicket, PickTicketStatus ticketStatus)
        {
            _ticketId = ticketId;
            _ticketName = ticketName;
            _pickTicket = pickTicket;
            _ticketStatus = ticketStatus;

            // Runs after the fields are assigned, because Init passes _ticketId, _ticketName and
            // _ticketStatus to the view model.
            InitBase();
        }

        #endregion

        #region Abstract Base Listing Page

        public override void Init()
        {
            BindingContext = new PickTicketModelListingViewModel(_ticketId, _ticketName, _ticketStatus);

            _appService = Resolver.Resolve<Services.AppService>();

            _typePicker = new GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand
            };

            foreach (var type in ViewModel.Filters)
            {
                _typePicker.AddSegment(type.ToEnumText(), true);
            }

            SpecialView = new GARMEVIO.Mobile.Core.Controls.EStackLayout
            {
                Children =
                        {
                            _typePicker
                        }
            };
        }

        protected override void InitVisual()
        {
            base.InitVisual();

            // The transfer cart icon appears only on iOS, only for a ticket that is not Complete,
            // and only if the user has the TransferItems permission.
            if (Device.RuntimePlatform == Device.iOS && _ticketStatus != PickTicketStatus.Complete && _appService.GetPermissions().TransferItems)
            {
                AddToolbarItem("", "CartIcon", true, TransferTicket, "Transfer Ticket Toolbar Item");
            }

            AddToolbarItem("", "MoreIcon", true, ShowSortActions, "Sort Toolbar Item");
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            // Raising ToolbarItemPressed also runs TransferTicket. TransferTicket itself still
            // requires at least one item and free navigation.
            ToolbarItemPressed += (object sender, EventArgs args) => { TransferTicket(); };

            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(new ModelDetailPage(e.Id, null));

                    AppInfo.FinishedNavProcess();
                }
            };

            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                // The segment index maps straight into Filters because the segments were added in
                // Filters order in Init.
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                ViewModel.Reset();
            };

            ViewModel.PickMarkedAsCompleted += (s, e) =>
            {
                // Fires when the view model reports completion, and returns the user to the
                // previous page.
                Navigation.PopAsync();
            };

        }

        #endregion

        #region Overrides

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var items = ViewModel.LastPickTicketModelList;

                // The carousel gets a one-element list holding the matching model, or null if none
                // matches. The starting index, however, is the model's position in the full list.
                // For the third of five items the index is 2, which the carousel ignores because
                // it holds only one page.
                await Navigation.PushAsync(new PickTicketModelCarouselPage(_ticketId, new List<PickModelModel>
                {
                    items.Where(x => x.ModelId == model.Id)
                    .FirstOrDefault()
                }, _ticketName, _ticketStatus, items.Select(x => x.ModelId).ToList().IndexOf(model.Id), _pickTicket));

                AppInfo.FinishedNavProcess();
            }
        }

        #endregion

     	#region Event Handlers

        private async void TransferTicket()
        {
            // Transfer does nothing when the list has no items or when navigation is busy.
            if (ViewModel.Items.Any() && AppInfo.IsNavigationAvailable())
            {
                await NavigateTo(new TransferConfirmPage(_ticketId, _pickTicket));

                AppInfo.FinishedNavProcess();
            }
        }

        private async void ShowSortActions()
        {
            // These exact strings are compared literally below, so any change to a label must be
            // made in both places.
            var actionList = new List<string> { "Sort by Bin", "Sort by Category", "Sort by Description" };

            var user = _appService.GetPermissions();

            if (_ticketStatus != PickTicketStatus.Complete && user.CanExecutePickTickets)
            {
                // The completion option goes first, and only for a ticket that is not already
                // Complete when the user has CanExecutePickTickets.
                actionList.Insert(0, "Mark Ticket as Completed");
            }

            var action = await DisplayActionSheet(null, "Cancel", null, actionList.ToArray());

            try
            {
                if (action == "Sort by Bin")
                {
                    ViewModel.CurrentSortingType = PickItemSortType.SortByBin;
                }
                else if (action == "Sort by Category")
                {
                    ViewModel.CurrentSortingType = PickItemSortType.SortByCategory;
                }
                else if (action == "Sort by Description")
                {
                    ViewModel.CurrentSortingType = PickItemSortType.SortByDescription;
                }
                else if (action == "Mark Ticket as Completed")
                {
                    // A declined confirmation skips MarkTicketAsCompleted, but control still falls
                    // through to Reset below.
                    var confirm = await DisplayAlert("Mark as Completed?", "This will mark the ticket as completed.", "Complete", "No");

                    if (confirm)
                    {
                        await ViewModel.MarkTicketAsCompleted();
                    }
                }
                else
                {
                    // Reached on Cancel or any unmatched text. It returns without calling Reset.
                    return;
                }

                ViewModel.Reset();
            }
            catch { }
        }
        #endregion

        protected override void OnAppearing()
        {
            // Starts a list refresh each time the page appears, before the base class handles
            // OnAppearing.
            _listView.BeginRefresh();

            base.OnAppearing();
        }
    }
}
