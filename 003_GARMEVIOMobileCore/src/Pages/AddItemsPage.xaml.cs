/*
 * Shows the lines of a receipt, debounces search text into the view model, saves added items, and
 * lets a unique item be edited in a popup. The constructor binds a new AddItemsViewModel, and
 * every other member reaches it through ViewModel. Choosing a unique row stores it in
 * _selectedModel and opens ItemInformationPage. When that popup sends "ItemUpdated", the visible
 * page copies the edits back through CheckSave and may save and reload. The static factories wrap
 * the page in a NavigationPage, and the quantity path adds a title view with a close button that
 * asks before discarding.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Pages.Receiving;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Pages;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddItemsPage : ContentPage, ISearchPage
    {
        #region ISearchPage Implementation
        /// <summary>
        /// Replaced on every keystroke; cancelling the old source stops its pending delay, so only
        /// the latest text is searched.
        /// </summary>
        CancellationTokenSource _searchToken = new CancellationTokenSource();
        public event EventHandler<string> SearchBarTextChanged;
        void ISearchPage.OnSearchBarTextChanged(string text)
        {
            SearchBarTextChanged?.Invoke(this, text);
        }

        async Task HandleSearchBarTextChanged(object sender, string searchBarText)
        {
            try
            {
                // Exchange installs a fresh source and returns the previous one, which is
                // cancelled. If "a" and then "b" arrive within 500 ms, the wait for "a" is
                // cancelled and only "b" reaches the search.
                Interlocked.Exchange(ref _searchToken, new CancellationTokenSource()).Cancel();

                // A cancelled delay does not run the continuation because of
                // OnlyOnRanToCompletion, and awaiting it then throws the TaskCanceledException
                // swallowed below. The search runs on the captured synchronization context.
                await Task.Delay(TimeSpan.FromMilliseconds(500), _searchToken.Token)
                    .ContinueWith(async (t) =>
                    {
                        await ViewModel.ExecuteSearchCommandAsync(searchBarText);
                    },
                    CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion,
                    TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (TaskCanceledException) { }
        }
        #endregion

        /// <summary>
        /// Null whenever BindingContext is not an AddItemsViewModel.
        /// </summary>
        private AddItemsViewModel ViewModel => BindingContext as AddItemsViewModel;
        /// <summary>
        /// The row last picked in the list; it stays set until CheckSave clears it on the no-save
        /// path.
        /// </summary>
        ReceiptLineModel _selectedModel;
        /// <summary>
        /// With a quantity, the page opens for adding and is wrapped with a navigation bar and
        /// cancel title view. Without one, a bare page opens in viewing mode.
        /// </summary>
        public static Page CreateNavPage(Receipt receipt, int? qty = null)
        {
            if (qty.HasValue)
            {
                // From rip through process.
                return CreateAddItemsNavigationPage(new AddItemsPage(receipt, qty.Value));
            }
            else
            {
                // From click through a PO.
                return new AddItemsPage(receipt, toView: true);
            }
        }

        /// <summary>
        /// The chained constructor runs first, so ViewModel already exists when IsViewing is set.
        /// </summary>
        AddItemsPage(Receipt receipt, bool toView = false) : this(receipt)
            => ViewModel.IsViewing = toView;

        AddItemsPage(Receipt receipt, int qty) : this(receipt)
            => ViewModel.QuantityToAdd = qty;

        AddItemsPage(Receipt receipt) {
            InitializeComponent();
            BindingContext = new AddItemsViewModel(base.Navigation, receipt);
            // The button style is swapped through this resource key: enabled here and disabled
            // once items are saved.
            Resources["receiveButtonStyle"] = Resources["enabledButton"];
            // Text raised through ISearchPage is routed into the debounced search.
            SearchBarTextChanged += async (o, e) =>
                await HandleSearchBarTextChanged(o, e).ConfigureAwait(false);
        }

        /// <summary>
        /// The loading indicator covers only the save, because disposing it ends the display. After
        /// a 500 ms delay, completion runs with the purchase order id of the first listed line.
        /// </summary>
        async void AddItemsClicked(object sender, EventArgs e)
        {
            using (var indicator = new LoadingIndicator())
            {
                await ViewModel.Save();
            }
            Resources["receiveButtonStyle"] = Resources["disabledButton"];
            ShowToast($"{ViewModel.QuantityToAdd} items added successfully.", "Receiving");
            Device.BeginInvokeOnMainThread(() =>
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    ViewModel.HandleComplete(ViewModel.Items.FirstOrDefault().PurchaseOrderId);
                    // Returning false makes the timer fire once.
                    return false;
                });
            });
        }

        /// <summary>
        /// A blank or null title falls back to a fixed default. The toast appears after 500 ms,
        /// lasts five seconds and offers a Dismiss action.
        /// </summary>
        void ShowToast(string message, string title = null)
        {
            if (string.IsNullOrWhiteSpace(title)) title = "Align";
            Device.BeginInvokeOnMainThread(() =>
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    UserDialogs.Instance.Toast(new ToastConfig(message)
                    {
                        BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                        MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                        Duration = new TimeSpan(0, 0, 0, 5),
                        Action = new ToastAction
                        {
                            Text = "Dismiss",
                            TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
                        }
                    });

                    return false;
                });
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Only the page shown hears the item popup, so a closed page does not save as well.
            MessagingCenter.Unsubscribe<ItemInformationPage>(this, "ItemUpdated");
            MessagingCenter.Subscribe<ItemInformationPage>(this,
                                                            "ItemUpdated",
                                                            async (p) =>
                                                            {
                                                                // CheckSave is passed IsViewing, so edits are saved
                                                                // only in viewing mode. The list is reloaded only
                                                                // when a save happened.
                                                                if (await CheckSave(ViewModel.IsViewing))
                                                                    await ViewModel.Reset(25);
                                                            });
            Page selectPage = null;

            // Only the first SelectQuantityPage in the stack is removed, so going back skips the
            // quantity step.
            foreach (Page page in Navigation.NavigationStack)
            {
                if (page is SelectQuantityPage)
                {
                    selectPage = page;
                    break;
                }
            }

            if (selectPage != null)
                Navigation.RemovePage(selectPage);

            // Reloads on every appearance, passing 25 as given.
            await ViewModel.Reset(25);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribing here keeps a hidden page from also handling popup updates.
            MessagingCenter.Unsubscribe<ItemInformationPage>(this, "ItemUpdated");
        }

        /// <summary>
        /// Compares the item number, barcode and serial number of the chosen row with the popup's
        /// view model, copying each changed value into the row. If anything changed and saving is
        /// allowed, it saves the row and returns true. Otherwise it clears the selection and
        /// returns false. For example, a changed barcode with doTrySave false is still copied, but
        /// nothing is saved.
        /// </summary>
        async Task<bool> CheckSave(bool doTrySave)
        {
            if (_selectedModel != null)
            {
                var hasChanges = false;
                if (_selectedModel.ItemNumber != ViewModel.ItemViewModel.ItemNumber)
                {
                    _selectedModel.ItemNumber = ViewModel.ItemViewModel.ItemNumber;
                    hasChanges = true;
                }
                if (_selectedModel.Barcode != ViewModel.ItemViewModel.Barcode)
                {
                    _selectedModel.Barcode = ViewModel.ItemViewModel.Barcode;
                    hasChanges = true;
                }
                if (_selectedModel.SerialNumber != ViewModel.ItemViewModel.SerialNumber)
                {
                    _selectedModel.SerialNumber = ViewModel.ItemViewModel.SerialNumber;
                    hasChanges = true;
                }

                // On the save path _selectedModel is left set, so a later update can compare
                // against it again.
                if (hasChanges && doTrySave)
                {
                    using (var indicator = new LoadingIndicator())
                    {
                        await ViewModel.Save(_selectedModel);
                    }
                    return true;
                }

                _selectedModel = null;
            }
            return false;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // ItemList is given the same context so its bindings follow whenever the page's
            // context is replaced.
            ItemList.BindingContext = BindingContext;
        }

        async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with null, and that call ends
            // here.
            if (e.SelectedItem == null)
                return;

            _selectedModel = e.SelectedItem as ReceiptLineModel;

            // Rows of other types are remembered but open no popup.
            if (_selectedModel.ItemTypeEnum != ViewModels.ItemType.UniqueItem)
                return;

            // The last argument is true, since only unique items reach this point.
            ViewModel.ItemViewModel = new ItemInformationViewModel(_selectedModel.ItemNumber,
                                                                    _selectedModel.Barcode,
                                                                    _selectedModel.SerialNumber,
                                                                    _selectedModel.ItemTypeEnum == ViewModels.ItemType.UniqueItem);

            await PopupNavigation.Instance.PushAsync(new ItemInformationPage(ViewModel.ItemViewModel));
            // Clearing the selection lets the same row be tapped again.
            if (sender is ListView list) { list.SelectedItem = null; }
        }

        static async Task CancelClicked(Page page)
        {
            // Nothing happens unless the user confirms. The modal is closed only when navigation
            // is available, and the navigation process is then marked finished.
            if (await page.DisplayAlert("Discard items?", "No items will be added or received.", "Discard", "Cancel"))
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await page.Navigation.PopModalAsync();
                    AppInfo.FinishedNavProcess();
                }
            }
        }

        /// <summary>
        /// Builds the title view: a close image whose tap runs the discard prompt for the given
        /// page, followed by the bold title text.
        /// </summary>
        static Layout CreateNavigationView(string title, Page page)
        {
            var tapCancel = new TapGestureRecognizer();
            tapCancel.Tapped += async (s, a) => await CancelClicked(page);
            return new StackLayout {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Children = {
                    new Image
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Source = "floating_close.png",
                        GestureRecognizers = { tapCancel }
                    },
                    new Label {
                        Padding = new Thickness(16, 0, 0, 0),
                        FontAttributes = FontAttributes.Bold,
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        TextColor = AppInfo.Material.Colour.PrimaryLight,
                        Text = title
                    }
                }
            };
        }

        static Page CreateAddItemsNavigationPage(Page page)
        {
            // The cast assumes an AddItemsPage; its view model supplies the title.
            var addItemsPage = (AddItemsPage)page;
            // Calls the Page overload below, not the Receipt factory.
            var nav = CreateNavPage(page);
            NavigationPage.SetHasBackButton(nav, true);
            NavigationPage.SetHasNavigationBar(nav, true);
            // The title view is attached to the inner page, which is where a NavigationPage reads
            // it from.
            NavigationPage.SetTitleView(page, CreateNavigationView(addItemsPage.ViewModel.PageTitle, page));
            return nav;
        }

        public static NavigationPage CreateNavPage(Page page)
        {
            var packageName = Xamarin.Essentials.AppInfo.PackageName;
            // Two specific package names get the bar background colour; every other package gets
            // the brand colour.
            return new NavigationPage(page)
            {
                BarBackgroundColor = packageName == "com.valvoto.mobile" || packageName == "com.valvoto.twmobile"
                                        ? AppInfo.Material.Colour.BarBackgroundColor
                                        : AppInfo.Material.Colour.Brand
            };
        }
    }
}
