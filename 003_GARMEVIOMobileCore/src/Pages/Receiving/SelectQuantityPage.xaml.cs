/*
 * Shows a popup for choosing a quantity, capped by the value passed in. Next asks the view model
 * to validate, closes all popups, then sends "SelectQuantity" with this page as sender so
 * subscribers can read the chosen value. Cancel closes all popups without sending anything.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.Receiving
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectQuantityPage : PopupPage
    {
        private SelectQuantityViewModel ViewModel => BindingContext as SelectQuantityViewModel;

        public SelectQuantityPage()
        {
            InitializeComponent();

            BindingContext = new SelectQuantityViewModel();
        }

        /// <summary>
        /// The cap, original and current quantity all start at qty.
        /// </summary>
        public SelectQuantityPage(int qty) : this()
        {
            ViewModel.MaxQuantity = qty;
            ViewModel.OriginalQuantity = qty;
            ViewModel.Quantity = qty;
        }

        private void NextClicked(object sender, EventArgs e)
        {
            // An invalid quantity leaves the popup open.
            if (!ViewModel.ValidateQuantity())
            {
                return;
            }

            // The pop is not awaited, so the message is sent while popups may still be closing.
            PopupNavigation.Instance.PopAllAsync(true);

            MessagingCenter.Send(this, "SelectQuantity");
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAllAsync(true);
        }
    }
}
