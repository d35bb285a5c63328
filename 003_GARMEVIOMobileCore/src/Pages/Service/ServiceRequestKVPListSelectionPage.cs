/*
 * Modal listing page for picking a service entry. Init binds a new ServiceListingKVPViewModel.
 * Tapping an item raises SelectedService with the item's Id and Title, then closes the modal.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Service;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages.Service
{
    public class ServiceRequestKVPListSelectionPage : BaseListingPage
    {
        ServiceListingKVPViewModel ViewModel => BindingContext as ServiceListingKVPViewModel;

        public class SelectedKVPListEventArgs : EventArgs
        {
            public Guid Id { get; set; }

            public string Name { get; set; }
        }

        public event EventHandler<SelectedKVPListEventArgs> SelectedService;

        public ServiceRequestKVPListSelectionPage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ServiceListingKVPViewModel();
        }

        protected override void InitBindings()
        {
            base.InitBindings();
        }

        /// <summary>
        /// Does nothing while AppInfo reports navigation as unavailable. The event fires before the
        /// pop, so subscribers run while the page is still on the modal stack. Being async void, an
        /// exception from PopModalAsync is not seen by the caller, and FinishedNavProcess is then
        /// skipped.
        /// </summary>
        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                SelectedService?.Invoke(this, new SelectedKVPListEventArgs { Id = model.Id, Name = model.Title });
                await Navigation.PopModalAsync();
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
