/*
 * Modal listing page for picking a service priority, backed by a new ServiceListingViewModel set
 * in Init. A tapped item is reported through SelectedService with its Id, Title and a priority
 * level parsed from the item's Subdetail, then the modal closes.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Search;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages.Service
{
    public class ServiceRequestPrioritySelection : BaseListingPage
    {
        /// <summary>
        /// `as` yields null when the BindingContext is not a ServiceListingViewModel.
        /// </summary>
        ServiceListingViewModel ViewModel => BindingContext as ServiceListingViewModel;

        public class SelectedServicePriorityEventArgs : EventArgs
        {
            public Guid Id { get; set; }

            public string Name { get; set; }

            public int PriorityLevel { get; set; }
        }

        public event EventHandler<SelectedServicePriorityEventArgs> SelectedService;

        public ServiceRequestPrioritySelection()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ServiceListingViewModel();
        }

        protected override void InitBindings()
        {
            base.InitBindings();
        }

        /// <summary>
        /// Ignored while navigation is unavailable. Convert.ToInt32 turns "3" into 3 and null into
        /// 0. Subdetail text that is not an integer throws before the event fires, so no selection
        /// is reported and the modal stays open. FinishedNavProcess runs only after a successful
        /// pop.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                SelectedService?.Invoke(this, new SelectedServicePriorityEventArgs { Id = model.Id, Name = model.Title, PriorityLevel = Convert.ToInt32(model.Subdetail) });
                await Navigation.PopModalAsync();
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
