/*
 * A receiving screen for one receipt, listing its purchase-order lines. It is only built through
 * CreateNavigationPage, which wraps it in a NavigationPage with a custom title bar holding Done,
 * an attachment icon and a more-options icon. Tapping a line either opens a quantity popup or goes
 * straight to AddItemsPage. The popup's result comes back through MessagingCenter, and only while
 * the page is showing. Search text is debounced before the view model searches, and Done saves the
 * receipt and asks for a signature when items were received. Each navigation step is guarded by
 * AppInfo.IsNavigationAvailable and followed by AppInfo.FinishedNavProcess.
 */
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using DataModels.View;
    using Xamarin.Forms;
    using Helpers;
    using GARMEVIO.Mobile.Core.Pages.Receiving;
    using GARMEVIO.Mobile.Core.ViewModels.Receiving;
    using Rg.Plugins.Popup.Services;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveItemsPage : ContentPage, ISearchPage
    {
        /// <summary>
        /// Null if BindingContext is not a POLinesViewModel; the constructor always sets one, so
        /// the members below rely on it being present.
        /// </summary>
        private POLinesViewModel ViewModel => BindingContext as POLinesViewModel;

        /// <summary>
        /// Raised by ISearchPage.OnSearchBarTextChanged with the new text; the constructor attaches
        /// the debounce handler to it.
        /// </summary>
        public event EventHandler<string> SearchBarTextChanged;

        /// <summary>
        /// Holds the source for the debounce delay still pending, if any. Each text change replaces
        /// it, which cancels the earlier delay.
        /// </summary>
        private CancellationTokenSource _searchToken = new CancellationTokenSource();

        /// <summary>
        /// Private, so pages are made through CreateNavigationPage, which also builds the title bar
        /// and the navigation wrapper.
        /// </summary>
        private ReceiveItemsPage(Receipt receipt)
        {
            InitializeComponent();

            this.BindingContext = new POLinesViewModel(this.Navigation, receipt);

            this.SearchBarTextChanged += async (o, e) => await this.HandleSearchBarTextChanged(o, e).ConfigureAwait(false);

        }

        // SelectQuantityPage reports its choice through MessagingCenter; a quantity of zero or
        // less means nothing was chosen, so no page is opened. The receipt used here is the
        // view model's receipt.
        private void SubscribeSelectQuantity()
        {
            // Removing any earlier subscription first stops repeated OnAppearing calls from
            // registering the callback twice. A double registration would push two AddItemsPage
            // instances for one choice.
            MessagingCenter.Unsubscribe<SelectQuantityPage>(this, "SelectQuantity");
            MessagingCenter.Subscribe<SelectQuantityPage>(this, "SelectQuantity", (p) =>
            {
                var vm = p.BindingContext as SelectQuantityViewModel;
                if (vm.Quantity > 0)
                {
                    var page = AddItemsPage.CreateNavPage(ViewModel.Receipt, vm.Quantity);
                    Navigation.PushModalAsync(page);
                }
            }, null);
        }

        public static Page CreateNavigationPage(Receipt receipt)
        {
            var page = new ReceiveItemsPage(receipt);
            // Returns the NavigationPage wrapper built around this page, not the page itself.
            return page.CreateNavPage();
        }

        void ISearchPage.OnSearchBarTextChanged(string text)
        {
            this.SearchBarTextChanged?.Invoke(this, text);
        }

        private async Task HandleSearchBarTextChanged(object sender, string searchBarText)
        {
            try
            {
                // Swaps in a fresh source and cancels the old one in one atomic step. Typing "a"
                // then "b" within 500 ms cancels the delay started for "a", so only "ab" is
                // searched.
                Interlocked.Exchange(ref this._searchToken, new CancellationTokenSource()).Cancel();
                // If the delay is cancelled, the OnlyOnRanToCompletion continuation is cancelled
                // too. Awaiting it then throws TaskCanceledException, which the empty catch
                // swallows. The continuation runs on the synchronization context current when this
                // method starts.
                await Task
                    .Delay(TimeSpan.FromMilliseconds(500), this._searchToken.Token)
                    .ContinueWith(async t =>
                    {
                        await this.ViewModel.ExecuteSearchCommandAsync(searchBarText);
                    }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (TaskCanceledException)
            {
            }
        }

        private async void ShowReceiveItems(object sender, PurchaseOrderLineModel e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // The selected line is recorded in the view model before any page opens, so it is
                // in place when AddItemsPage is later created from the receipt.
                ViewModel.SetPOLineId(e.LineId);
                // The popup is given the line's remaining quantity; its choice returns through the
                // SelectQuantity message subscribed on appearing.
                var view = new SelectQuantityPage(e.QuantityRemaining);
                await PopupNavigation.Instance.PushAsync(view, true);

                // Reached once the push completes, releasing the navigation guard taken by
                // IsNavigationAvailable.
                AppInfo.FinishedNavProcess();
            }
        }

        private async void ShowViewItems(object sender, PurchaseOrderLineModel e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ViewModel.SetPOLineId(e.LineId);
                // Unlike ShowReceiveItems, this skips the quantity popup and calls
                // AddItemsPage.CreateNavPage without a quantity.
                await this.Navigation.PushAsync(AddItemsPage.CreateNavPage(ViewModel.Receipt));

                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Runs each time the page becomes visible: it re-subscribes for quantity results and
        /// reloads the lines. The loading indicator is disposed once the reset completes.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            SubscribeSelectQuantity();

            using (new LoadingIndicator())
            {
                await ViewModel.Reset(25);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Pairs with the subscription made in OnAppearing, so quantity messages are only
            // handled while this page is showing.
            MessagingCenter.Unsubscribe<SelectQuantityPage>(this, "SelectQuantity");
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The item list is given the page's view model explicitly whenever the page's context
            // changes.
            this.ItemList.BindingContext = this.BindingContext;
        }

        private Page CreateNavPage()
        {
            var tapClosePage = new TapGestureRecognizer();
            tapClosePage.Tapped += async (s, e) => await SaveReceiptAndClose();

            var tapAttachment = new TapGestureRecognizer();
            tapAttachment.Tapped += async (s, e) =>
            {
                // ReceivedItems shows an alert and returns false when nothing is received yet. The
                // && short-circuits, so the navigation guard is not taken in that case.
                if (await ReceivedItems() && AppInfo.IsNavigationAvailable())
                {
                    // Passes true here, whereas the View Attachments menu entry passes false.
                    var page = new AttachmentListingPage(this.ViewModel.Receipt.HeaderId, true);
                    await this.Navigation.PushAsync(page);

                    AppInfo.FinishedNavProcess();
                }
            };

            var tapMoreClicked = new TapGestureRecognizer();
            tapMoreClicked.Tapped += async (s, e) => await MoreClicked();

            var title = CreateTitleView(tapClosePage, tapAttachment, tapMoreClicked);
            NavigationPage.SetTitleView(this, title);

            var navPage = new NavigationPage(this);

            var package = Xamarin.Essentials.AppInfo.PackageName;
            // The two listed package names use BarBackgroundColor for the bar; every other package
            // uses the Brand colour.
            if (package == "com.valvoto.mobile" || package == "com.valvoto.twmobile")
            {
                navPage.BarBackgroundColor = AppInfo.Material.Colour.BarBackgroundColor;
            }
            else
            {
                navPage.BarBackgroundColor = AppInfo.Material.Colour.Brand;
            }
            return navPage;
        }

        private async Task SaveReceiptAndClose()
        {
            // When items were received, the receipt is saved first and a signature is requested
            // afterwards; otherwise the page simply closes.
            if (ViewModel.Receipt.ReceivedItems)
            {
                using (new LoadingIndicator())
                {
                    await ViewModel.Receipt.Save();
                }

                GetSignature();
            }
            else
            {
                CloseThis(this, EventArgs.Empty);
            }
        }

        private void GetSignature()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // Lets let the previous page close and a little thinking time before we call the next page.
                    await Task.Delay(500);
                }

                if (AppInfo.IsNavigationAvailable())
                {
                    var page = SignaturePage.CreateReceiptSignatureNavigationPage(ViewModel.Receipt.HeaderId);

                    // Closing the signature page triggers CloseThis, so the receiving page closes
                    // only after the signature step.
                    page.Closed += CloseThis;

                    await this.Navigation.PushModalAsync(page);

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        private void CloseThis(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Same Android-only pause as in GetSignature, before popping the modal page.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await Task.Delay(500);
                }

                if (AppInfo.IsNavigationAvailable())
                {
                    await this.Navigation.PopModalAsync();

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        /// <summary>
        /// The bar lays out, from left to right, Done (which closes or saves), a centred bold
        /// "Receiving" title, and the icon group pushed to the end.
        /// </summary>
        private View CreateTitleView(TapGestureRecognizer tapBack, TapGestureRecognizer tapAttach, TapGestureRecognizer tapMore)
        {
            var titleSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            var titleColour = AppInfo.Material.Colour.PrimaryLight;

            var titleLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0)
            };

            titleLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                FontSize = titleSize,
                TextColor = titleColour,
                Text = "Done",
                GestureRecognizers = { tapBack }
            });

            titleLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = titleSize,
                TextColor = titleColour,
                Text = "Receiving"
            });

            titleLayout.Children.Add(CreateImageCommandsLayout(tapAttach, tapMore));

            return titleLayout;
        }

        private StackLayout CreateImageCommandsLayout(TapGestureRecognizer tapAttach, TapGestureRecognizer tapMore)
        {
            var attachImage = new Image
            {
                Source = "camera_icon.png",
                GestureRecognizers = { tapAttach }
            };

            var moreIcon = new Image
            {
                Source = "MoreIcon.png",
                GestureRecognizers = { tapMore }
            };

            // On Android both icons are fixed at 30 by 30 units; on other platforms they keep
            // their natural image size.
            if (Device.RuntimePlatform == Device.Android)
            {
                const int widthHeight = 30;

                attachImage.WidthRequest = widthHeight;
                attachImage.HeightRequest = widthHeight;

                moreIcon.WidthRequest = widthHeight;
                moreIcon.HeightRequest = widthHeight;
            }

            var toolbarItems = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };

            toolbarItems.Children.Add(attachImage);
            toolbarItems.Children.Add(moreIcon);

            return toolbarItems;
        }

        private async Task MoreClicked()
        {
            var options = new List<string>
            {
                "Add Note",
                "View Attachments"
            };

            // Returns the chosen button text, "Cancel", or null when the sheet is dismissed. Only
            // the two option texts match a case; anything else does nothing.
            var action = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            switch (action)
            {
                case "Add Note":
                    if (AppInfo.IsNavigationAvailable())
                    {
                        var view = new UpdateNote(this.ViewModel.Receipt);
                        await PopupNavigation.Instance.PushAsync(view, true);

                        AppInfo.FinishedNavProcess();
                    }
                    break;
                case "View Attachments":
                    // Shares the received-items check with the title-bar attachment icon, so this
                    // entry alerts instead of navigating when nothing is received.
                    if (await ReceivedItems() && AppInfo.IsNavigationAvailable())
                    {
                        await this.Navigation.PushAsync(new AttachmentListingPage(this.ViewModel.Receipt.HeaderId, false));

                        AppInfo.FinishedNavProcess();
                    }
                    break;
            }
        }

        /// <summary>
        /// The alert is awaited until dismissed, and the same flag is then returned, so callers
        /// proceed only when items exist.
        /// </summary>
        private async Task<bool> ReceivedItems()
        {
            if (!this.ViewModel.Receipt.ReceivedItems)
            {
                await DisplayAlert("Receiving", "Please receive one or more items first.", "OK");
            }
            return this.ViewModel.Receipt.ReceivedItems;
        }
    }
}
