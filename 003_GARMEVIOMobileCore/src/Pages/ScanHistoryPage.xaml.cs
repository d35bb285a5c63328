/*
 * Binds a new scan history view model and navigates from it: the model's item-info event opens an
 * item detail page, and tapping a history row that has items opens an item list page. Each push is
 * gated by AppInfo.IsNavigationAvailable and followed by AppInfo.FinishedNavProcess.
 */
using System;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms.Xaml;


namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanHistoryPage : ContentPage
    {
        ScanHistoryViewModel ViewModel => BindingContext as ScanHistoryViewModel;

        public ScanHistoryPage()
        {
            InitializeComponent();
            BindingContext = new ScanHistoryViewModel();
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            // Subscribing here relies on the BindingContext assignment above, since ViewModel is
            // null for any other context type.
            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PushAsync(new Tools.ItemDetailPage(e.Id, e.Value.ToItemType(), false, false, false));
                    AppInfo.FinishedNavProcess();
                }

            };
        }

        private async void EListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = (sender as ListView).SelectedItem as ScanHistoryItemListViewModel;

            // Rows without an Items collection open nothing, but the selection is still cleared
            // afterwards so the same row can be tapped again.
            if (item != null && item.Items != null && AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new ScanHistoryItemListPage(item));
                AppInfo.FinishedNavProcess();
            }

            (sender as ListView).SelectedItem = null;
        }
    }
}
