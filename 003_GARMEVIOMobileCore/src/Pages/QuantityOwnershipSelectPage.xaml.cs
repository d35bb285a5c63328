/*
 * Shows owner options for an item and transfer source, and reports the chosen owner, inventory key
 * hash and quantity to the caller through SelectedQuantityOwnership before popping itself. The
 * constructor builds an OwnerOptionsViewModel from both ids and binds it, and that binding is
 * forwarded to ItemList. Each appearance subscribes to the view model's "OwnerModelSelected"
 * message and reloads the options with Reset. A received selection goes to SelectOwner, which
 * raises the event and navigates back.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuantityOwnershipSelectPage : ContentPage
    {
        /// <summary>
        /// Resolves to null if the binding context is anything other than an OwnerOptionsViewModel.
        /// </summary>
        OwnerOptionsViewModel ViewModel => this.BindingContext as OwnerOptionsViewModel;
        private readonly Guid _itemId = Guid.Empty;
        private readonly Guid _transferFromId = Guid.Empty;

        public event EventHandler<QuantityOwnershipEventArgs> SelectedQuantityOwnership;

        public QuantityOwnershipSelectPage(Guid itemId, Guid transferFromId, string title)
        {
            InitializeComponent();
            Title = title;
            _itemId = itemId;
            _transferFromId = transferFromId;
            // Set after InitializeComponent so ItemList already exists when
            // OnBindingContextChanged forwards this context to it.
            BindingContext = new OwnerOptionsViewModel(_itemId, _transferFromId);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ItemList.BindingContext = BindingContext;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The handler hears only this page's view model and fires once per appearance: it
            // unsubscribes after the first selection, or when the page disappears, so a second
            // message cannot raise the event or pop the page twice.
            MessagingCenter.Subscribe<OwnerOptionsViewModel, SelectedOwnerOptionsModel>(this, "OwnerModelSelected", (vm, model) =>
            {
                SelectOwner(model);
                MessagingCenter.Unsubscribe<OwnerOptionsViewModel, SelectedOwnerOptionsModel>(this, "OwnerModelSelected");

            }, ViewModel);
            // Disposing the indicator ends it whether Reset completes or throws.
            using (new LoadingIndicator())
            {
                await ViewModel.Reset();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<OwnerOptionsViewModel, SelectedOwnerOptionsModel>(this, "OwnerModelSelected");
        }

        protected async void SelectOwner(SelectedOwnerOptionsModel model)
        {
            // The event is raised only when this check passes, but the page is popped and
            // FinishedNavProcess is called either way.
            if (AppInfo.IsNavigationAvailable())
            {
                var selectedArgs = new QuantityOwnershipEventArgs
                {
                    OwnerId = model.OwnerId,
                    InvKeyHash = model.InvKeyHash,
                    ChosenQuantity = model.QuantityChosen
                };
                // With no subscribers this does nothing.
                SelectedQuantityOwnership?.Invoke(this, selectedArgs);
            }
            await Navigation.PopAsync();
            AppInfo.FinishedNavProcess();
        }
    }
}
