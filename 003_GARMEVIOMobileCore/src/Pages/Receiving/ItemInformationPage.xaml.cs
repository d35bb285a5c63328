/*
 * Popup page bound to the view model it receives: Save closes every open popup, then broadcasts
 * "ItemUpdated" from this page, while Cancel tells the view model to ignore changes before closing
 * them.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages.Receiving
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemInformationPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Casts on each access, so it follows whatever BindingContext currently holds.
        /// </summary>
        ItemInformationViewModel ViewModel => BindingContext as ItemInformationViewModel;

        public ItemInformationPage(ItemInformationViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        private async void SaveClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAllAsync();
            // Sent only after the popup stack is emptied, so subscribers react once the page is
            // gone.
            MessagingCenter.Send(this, "ItemUpdated");
        }

        private async void CancelClicked(object sender, EventArgs e)
        {
            ViewModel.IgnoreChanges();

            await PopupNavigation.Instance.PopAllAsync();
        }
    }
}
