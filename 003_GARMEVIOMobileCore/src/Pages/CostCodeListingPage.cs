/*
 * Lists cost codes for one cost center and lets the user filter them by type with a segmented
 * control. Init builds the view model and adds one segment per view model filter, in list order.
 * Choosing a segment sets the current filter and reloads the list. OnAppearing puts the segments
 * back in line with the view model while refresh is held off. Tapping a card raises
 * SelectedCostItem and closes the page.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CostCodeListingPage : BaseListingPage
    {
        private ESegmentControl _typePicker;
        /// <summary>
        /// Set by one constructor; when it is null, Init falls back to _costCenterId.
        /// </summary>
        private CostCenterModel _costCenterModel;
        private Guid _costCenterId;

        /// <summary>
        /// True only inside OnAppearing, so resyncing the picker in code does not reload the list.
        /// </summary>
        private bool _suppressRefresh;

        public event EventHandler<SelectedCostItemEventArgs> SelectedCostItem;

        public CostCodeListingPage(CostCenterModel costCenterModel) : base()
        {
            _costCenterModel = costCenterModel;
            InitBase();
        }

        public CostCodeListingPage(Guid costCenterId) : base()
        {
            _costCenterId = costCenterId;
            InitBase();
        }

        private CostCodeListingViewModel ViewModel => (BindingContext as CostCodeListingViewModel);

        public override void Init()
        {
            // A given model takes precedence; otherwise the view model is built from the bare id,
            // which is Guid.Empty if neither was given.
            BindingContext = _costCenterModel != null
                ? new CostCodeListingViewModel(_costCenterModel)
                : new CostCodeListingViewModel(_costCenterId);

            _typePicker = new ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand
            };

            foreach (var filter in ViewModel.Filters)
            {
                // Segments are added in the same order as ViewModel.Filters, so a segment index is
                // also an index into that list.
                _typePicker.AddSegment(filter.Type.ToCostCodeSelectionText(), filter.Enabled);
            }

            SpecialView = new EStackLayout
            {
                Children =
                {
                    _typePicker
                }
            };
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            _typePicker.SelectedSegmentChanged += (s, e) => 
            {
                // The filter is updated even while refresh is suppressed, so the view model always
                // matches the visible segment.
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                if (!_suppressRefresh)
                {
                    ViewModel.IsFilterSelected = true;
                    // Marks the filter as chosen by the user and restarts paging at REQUEST_LIMIT
                    // items.
                    ViewModel.Reset(REQUEST_LIMIT);
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _suppressRefresh = true;
            // Relies on each filter type's integer value equalling its segment position; for
            // example, a type with value 1 selects the second segment.
            _typePicker.SelectedSegment = (int)ViewModel.CurrentFilter.Type;
            ViewModel.Filters.ForEach(f => 
            {
                // Enabled flags may have changed while the page was hidden, so each segment is
                // re-enabled or disabled by its label.
                _typePicker.EnableSegment(f.Type.ToCostCodeSelectionText(), f.Enabled);
            });
            _suppressRefresh = false;
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Unlike the cost center page, AllowSelectGlobalCostCodes is left false here.
                var args = new SelectedCostItemEventArgs
                {
                    Id = model.Id,
                    Name = model.Value
                };

                SelectedCostItem?.Invoke(this, args);
                if (IsModal)
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();

                AppInfo.FinishedNavProcess();
            }
        }
    }
}
