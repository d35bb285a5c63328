/*
 * Lists cost centers and hands the tapped one back to whoever opened the page. Tapping a card
 * raises SelectedCostItem with the center's id, name and global-cost-code flag. The page then
 * closes itself, as a modal or as a pushed page, and releases the app-wide navigation guard.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CostCenterListingPage : BaseListingPage
    {
        public event EventHandler<SelectedCostItemEventArgs> SelectedCostItem;

        private CostCenterListingViewModel ViewModel => (BindingContext as CostCenterListingViewModel);

        public CostCenterListingPage() : base()
        {
            InitBase();
        }

        /// <summary>
        /// Fills BindingContext, which the ViewModel property reads back as a
        /// CostCenterListingViewModel.
        /// </summary>
        public override void Init()
        {
            BindingContext = new CostCenterListingViewModel();
        }

        /// <summary>
        /// Only cost center cards react, and only while AppInfo allows navigation, so a second tap
        /// during navigation is ignored.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (model is CostCenterCardViewCellModel && AppInfo.IsNavigationAvailable())
            {
                var ccModel = model as CostCenterCardViewCellModel;
                if (ccModel != null)
                {
                    var args = new SelectedCostItemEventArgs
                    {
                        Id = ccModel.Id,
                        Name = ccModel.Value,
                        AllowSelectGlobalCostCodes = ccModel.AllowSelectGlobalCostCodes
                    };

                    // Raised before the page closes, so subscribers get the selection while the
                    // page is still on the stack.
                    SelectedCostItem?.Invoke(this, args);
                }

                if (IsModal)
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();

                // Releases the navigation guard only after the pop has finished.
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
