/*
 * Shows a purchase order header: the page creates its own view model, refreshes it under a loading
 * indicator each time it appears, and offers a menu whose only option opens the order's attachment
 * listing.
 */
using System;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels.PurchaseOrder;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.PurchaseOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POHeaderPage : ContentPage
    {
        /// <summary>
        /// Yields null if the binding context is replaced by anything other than a
        /// POHeaderViewModel.
        /// </summary>
        POHeaderViewModel ViewModel
        {
            get
            {
                return BindingContext as POHeaderViewModel;
            }
        }

        public POHeaderPage()
		{
			InitializeComponent();

			BindingContext = new POHeaderViewModel();
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Disposing ends the indicator whether Refresh completes or throws.
            using (new LoadingIndicator())
            {
                await ViewModel.Refresh();
            }
        }

        private async void MoreTapped(object sender, EventArgs e)
        {
            var options = new System.Collections.Generic.List<string> { "View Attachments" };

            string action = await DisplayActionSheet(null, "Cancel", null, options.ToArray());
            // The chosen button text is matched literally, so Cancel or dismissing the sheet does
            // nothing.
            if (action == "View Attachments")
            {
                var poId = ViewModel.GetPurchaseOrderId();
                // Pushes only when the order has an id and AppInfo allows navigation.
                if (poId != null && AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PushAsync(new AttachmentListingPage(poId.Value, false));
                    AppInfo.FinishedNavProcess();
                }
            }
        }
	}
}
