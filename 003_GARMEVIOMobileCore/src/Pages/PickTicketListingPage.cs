/*
 * Shows a filterable, sortable list of pick tickets, and tapping one opens a
 * PickTicketModelListingPage for it. Init creates the view model first, because the segment
 * control is filled from its Filters, and it places that control above the list. InitBindings then
 * subscribes to that same control, so it relies on Init having already run. Picking a segment or a
 * sort option updates the view model and calls Reset. The info toolbar item flips whether cell
 * details are shown.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class PickTicketListingPage : BaseListingPage
    {
        #region --- control variables ---

        /// <summary>
        /// Has one segment per entry of ViewModel.Filters, in the same order, so a selected segment
        /// index can be used directly as an index into Filters.
        /// </summary>
        private GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl _typePicker;

        #endregion

        #region --- binding context ---

        /// <summary>
        /// Is null until Init assigns the view model, and stays null if BindingContext is replaced
        /// with another type.
        /// </summary>
        PickTicketListingViewModel ViewModel => BindingContext as PickTicketListingViewModel;

        #endregion

        #region --- visual items ---

        private ToolbarItem _infoToolbarIcon;

        #endregion

        public PickTicketListingPage()
        {
            InitBase();
        }


        #region BaseListingPage Methods

        public override void Init()
        {
            // Must come before the loop below, which reads ViewModel.Filters through this binding
            // context.
            BindingContext = new PickTicketListingViewModel();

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

            _infoToolbarIcon = AddToolbarItem("", "info_icon", true, ToggleInfoLayout, "Info Toolbar Item");
            AddToolbarItem("", "MoreIcon", true, ShowSortActions, "More Toolbar Item");
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                // e is the index of the selected segment, for example 1 selects Filters[1]. Reset
                // runs after the assignment, so it sees the new filter.
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                ViewModel.Reset();
            };
        }

        #endregion

        #region BaseListingPage Abstract Implementation

        internal async override void GotoItem(CardViewCellModel model)
        {
            // FinishedNavProcess is called only after the awaited push and only when
            // IsNavigationAvailable returned true. The check and the finish call form a pair
            // around the push.
            if (AppInfo.IsNavigationAvailable())
            {
                // If PickTicketList has no ticket with the card's Id, FirstOrDefault yields null,
                // and that null is passed to the new page.
                var pickTicket = new PickTicketModelListingPage(model.Id, model.Title, ViewModel.PickTicketList.Where(x => x.Id == model.Id).FirstOrDefault(), ViewModel.CurrentFilter);

                await NavigateTo(pickTicket);

                AppInfo.FinishedNavProcess();
            }
        }

        #endregion

        #region PickTicketListingPage - Methods

        private void ToggleInfoLayout()
        {
            // The flag is flipped before ReloadCells, so the cells are rebuilt with the new
            // setting.
            ViewModel.ShowCellDetails = !ViewModel.ShowCellDetails;
            ViewModel.ReloadCells();

            if (Device.RuntimePlatform == Device.iOS)
            {
				//There is a bug with iOS where not all the labels update but it resolves itself when we refresh. This is a bit hacky but it works
				_listView.BeginRefresh();
                _listView.EndRefresh();
            }
        }

        private async void ShowSortActions()
        {
            // These four options are shown as their ToEnumText strings. The chosen string is
            // turned back into a PickSortType by ToPickSortType further down.
            var actionList = new System.Collections.Generic.List<PickSortType> { PickSortType.SortByDateNeeded, PickSortType.SortByDateRequested, PickSortType.SortByRequestedFor, PickSortType.SortByRequestedBy };

            var actionTexts = new System.Collections.Generic.List<string>();

            foreach (var i in actionList)
            {
                actionTexts.Add(i.ToEnumText());
            }

            var action = await DisplayActionSheet(null, "Cancel", null, actionTexts.ToArray());

            try
            {
                // Choosing Cancel leaves the sort order unchanged and skips Reset.
                if (action == "Cancel")
                {
                    return;
                }

                // If the conversion or Reset throws, the empty catch swallows the exception. The
                // page then keeps its state, apart from any assignment already made.
                ViewModel.CurrentSortingType = action.ToPickSortType();

                ViewModel.Reset();
            }
            catch { }
        }

        #endregion
    }
}
