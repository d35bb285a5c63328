/*
 * Shows a list of purchase order summaries and passes search text, taps, info clicks, scrolling,
 * pull-to-refresh and page appearance on to the PurchaseOrdersViewModel that it creates as its own
 * binding context. Search input is debounced: each change cancels the pending delay, and the view
 * model searches only after 500 ms pass with no newer text. Tapping an item first records it in
 * the view model, then opens a modal receive page built from the view model's Receipt.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.ViewModels.PurchaseOrder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.PurchaseOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchaseOrdersPage : ContentPage, IBasePage, ISearchPage
    {
        public event EventHandler<EventArgs> ReturnToHomePage;

        /// <summary>
        /// Casts BindingContext on each access, so it is null if the context is set to an object of
        /// another type.
        /// </summary>
        private PurchaseOrdersViewModel viewModel => BindingContext as PurchaseOrdersViewModel;

        private CancellationTokenSource _searchToken = new CancellationTokenSource();
        public event EventHandler<string> SearchBarTextChanged;

        public PurchaseOrdersPage()
        {
            InitializeComponent();

            BindingContext = new PurchaseOrdersViewModel(Navigation);

            SearchBarTextChanged += async (o, e) => await HandleSearchBarTextChanged(o, e).ConfigureAwait(false);
        }

        void ISearchPage.OnSearchBarTextChanged(string text)
        {
            SearchBarTextChanged?.Invoke(this, text);
        }

        private async Task HandleSearchBarTextChanged(object sender, string searchBarText)
        {
            try
            {
                // Installs a fresh source and cancels the previous one, so quick typing of "a"
                // then "ab" cancels the pending search for "a" and searches only "ab".
                Interlocked.Exchange(ref _searchToken, new CancellationTokenSource()).Cancel();

                // The continuation runs only if the delay completes; a cancelled delay makes the
                // awaited continuation cancelled, and the TaskCanceledException is swallowed
                // below.
                await Task.Delay(TimeSpan.FromMilliseconds(500), _searchToken.Token)
                    .ContinueWith(async (t) =>
                    {
                        await viewModel.ExecuteSearchCommandAsync(searchBarText);
                    }, CancellationToken.None,
                        TaskContinuationOptions.OnlyOnRanToCompletion,
                        TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (TaskCanceledException) { }
        }

        private async void PurchaseOrderSummaryTemplate_InfoClicked(object sender, PurchaseOrderSummaryModel e)
        {
            await this.viewModel.HandleInfoClicked(e);
        }

        private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            PurchaseOrderSummaryModel itemSelected = e.Item as PurchaseOrderSummaryModel;
            // The item is recorded first because the receive page is built from viewModel.Receipt.
            viewModel.HandelItemTapped(itemSelected);

            // The modal push happens only when AppInfo reports that navigation is available, and
            // FinishedNavProcess runs once the push has completed.
            if (AppInfo.IsNavigationAvailable())
            {
                Page receivePage = ReceiveItemsPage.CreateNavigationPage(viewModel.Receipt);
                await Navigation.PushModalAsync(receivePage);
                AppInfo.FinishedNavProcess();
            }
        }

        private async void ItemList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            PurchaseOrderSummaryModel itemVisible = e.Item as PurchaseOrderSummaryModel;
            await this.viewModel.HandleItemAppearing(itemVisible);
        }

        private async void ItemList_Refreshing(object sender, EventArgs e)
        {
            await this.viewModel.HandleItemsRefreshing();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await this.viewModel.Reset();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Keeps the list bound to the same object as the page whenever the page's context
            // changes.
            this.ItemList.BindingContext = this.BindingContext;
        }
    }
}
