/*
 * Lets the user pick the "from" assignment for an item's transfer or move ticket. The constructor
 * picks the title and header text by isTransfer and builds a view model for the given item. Each
 * time the page appears, it subscribes to the view model's selection message and reloads the list
 * under a loading indicator. A selection raises SelectedAssignment and then pops the page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Transfer;

namespace GARMEVIO.Mobile.Core.Pages.Transfer
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QuantityAssignmentSelectPage : ContentPage
	{
		/// <summary>
		/// Raised once per handled selection, before the pop starts, so handlers run while this
		/// page is still on the navigation stack.
		/// </summary>
		public event EventHandler<AssignmentModelEventArgs> SelectedAssignment;

		private QuantityToolAssignmentsViewModel ViewModel
		{
			get { return BindingContext as QuantityToolAssignmentsViewModel; }
		}

		private Guid _itemId;
		private ItemType _itemType;

		public QuantityAssignmentSelectPage(Guid itemId, ItemType itemType, bool isTransfer)
		{
			InitializeComponent();

			Title = isTransfer ? "Transfer Ticket" : "Move Ticket";
			Header.Text = isTransfer ? "Choose Transfer Ticket 'From'" : "Choose Move Ticket 'From'";

			_itemId = itemId;
			_itemType = itemType;

			BindingContext = new QuantityToolAssignmentsViewModel(_itemId, _itemType);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			ItemList.BindingContext = BindingContext;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The subscription is made on each appearance, hears only this page's view model, and
			// ends when the page disappears or when a selection arrives.
			MessagingCenter.Subscribe<QuantityToolAssignmentsViewModel, DataModels.AssignmentModel>(this, "AssignmentModelSelected", (vm, model) =>
			{
				SelectAssignment(model);
				// Unsubscribing after the first selection keeps a second message from raising the
				// event and popping twice.
				MessagingCenter.Unsubscribe<QuantityToolAssignmentsViewModel, DataModels.AssignmentModel>(this, "AssignmentModelSelected");
			}, ViewModel);
			// The indicator is disposed when Reset completes or throws.
			using (new LoadingIndicator())
			{
				await ViewModel.Reset();
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MessagingCenter.Unsubscribe<QuantityToolAssignmentsViewModel, DataModels.AssignmentModel>(this, "AssignmentModelSelected");
		}

		protected async void SelectAssignment(DataModels.AssignmentModel model)
        {
			var arg = new AssignmentModelEventArgs
			{
				Id = model.AssignedToId,
				Name = model.AssignedToName,
				LocationType = model.LocationType,
				InvKeyHash = model.InvKeyHash
			};
			// Handlers get copies of four fields, not the model itself.
			SelectedAssignment?.Invoke(this, arg);
			await Navigation.PopAsync();
		}
	}
}
