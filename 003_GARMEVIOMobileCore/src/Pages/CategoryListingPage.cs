/*
 * Lists categories with a segment control of tool-type filters as its SpecialView; choosing a
 * segment sets the view model's current filter and reloads the list. Init creates the view model
 * and the control and assigns SpecialView, which BaseListingPage.InitVisual places only if it is
 * already set. An optional customizer may reshape the segments and choose another starting filter.
 * Selecting a category opens either a request item list or a FilteredItemsListingPage for that
 * tool type.
 */
using System;

using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CategoryListingPage : BaseListingPage
    {
        /// <summary>
        /// Chooses request mode both for the view model and for the page GotoItem opens.
        /// </summary>
        private bool _isRequest;
        private ESegmentControl _typePicker;

        private readonly IItemSearchCustomizer _customizer;

        private CategoryListingViewModel ViewModel => BindingContext as CategoryListingViewModel;

        /// <summary>
        /// Attached to each ReqTicketItemListingPage opened in request mode; the handlers present
        /// at that moment are copied, so subscribers added later are not forwarded to pages already
        /// open.
        /// </summary>
        public event EventHandler<SelectedItemListEventArgs> RequestModelListSelectedItems;

        public CategoryListingPage(bool isRequest = false, IItemSearchCustomizer customizer = null)
        {
            _isRequest = isRequest;
            _customizer = customizer;
            InitBase();
        }

        protected override void InitBindings()
        {
            base.InitBindings();

            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                // The segment index indexes Filters directly, which holds because Init adds one
                // segment per filter in the same order; Reset is not awaited here.
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                ViewModel.Reset(REQUEST_LIMIT);
            };
        }

        public override void Init()
        {
            BindingContext = new CategoryListingViewModel(_isRequest);

            _typePicker = new ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand,
            };

            foreach (var filter in ViewModel.Filters)
            {
                _typePicker.AddSegment(filter.ToToolTypeEnumText());
            }

            // The customizer may alter the segment control and return a filter; the list is reset
            // only when that filter differs from the view model's default.
            if (_customizer != null)
            {
                var oldFilter = ViewModel.CurrentFilter;
                var filter = _customizer.FilterCategoryListingTypes(_typePicker, oldFilter);
                if (filter != oldFilter)
                {
                    ViewModel.CurrentFilter = filter;
                    ViewModel.Reset(REQUEST_LIMIT);
                }
            }

            SpecialView = new EStackLayout
            {
                Children = { _typePicker }
            };
        }

        /// <summary>
        /// Does nothing while AppInfo reports navigation unavailable; FinishedNavProcess runs after
        /// the awaited navigation in either branch.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel cardModel)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ViewModel.LogAction(LogActionType.ItemSelect, $"Category : {cardModel.Title}");

                if (_isRequest)
                {
                    var itemListPage = new ReqTicketItemListingPage(cardModel.Id.ToString());
                    itemListPage.SelectedItems += RequestModelListSelectedItems;
                    await NavigateTo(itemListPage, false);
                }
                else
                {
                    await NavigateTo(new FilteredItemsListingPage(
                        filterType: EntityType.ToolType, 
                        id: cardModel.Id, 
                        customizer: _customizer), animated: false);
                }

                AppInfo.FinishedNavProcess();
            }
        }
    }
}
