/*
 * Builds the shared layout and event wiring for paged, searchable, pull-to-refresh list screens
 * whose binding context is a BaseListingViewModel. InitBindings needs InitVisual to have run
 * first, because it attaches handlers to the search bar, list view and layouts created there, and
 * both methods read the view model, so BindingContext must already be set. Typing in the search
 * bar goes through a debounce counter before the view model is reset to its first REQUEST_LIMIT
 * items, and reaching the last cell fetches the next page. Subclasses supply GotoItem for a
 * selected card and may set SpecialView to show content above the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Pages.Employee;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Pages
{
    public abstract class BaseListingPage : BasePage
    {
        /// <summary>
        /// Page size handed to ViewModel.Reset whenever the list is reloaded from search, refresh
        /// or a filter change.
        /// </summary>
        protected const int REQUEST_LIMIT = 25;

        /// <summary>
        /// Counts search-bar text changes still inside their 500 ms wait; WaitForFurtherInput
        /// reports true only when the count falls back to zero, and SearchButtonPressed sets it to
        /// -1 so waits already pending report false.
        /// </summary>
        private int _numberOfRunningInputs;
        private EStackLayout _layout;
        private TapGestureRecognizer _tapGestureRecognizer;
        private EStackLayout _mainLayout;

        internal ESearchBar _searchBar;
        internal EListView _listView;
        public View SpecialView;

        internal abstract void GotoItem(CardViewCellModel model);

        /// <summary>
        /// Null when BindingContext is not a BaseListingViewModel; the members below dereference it
        /// without checking.
        /// </summary>
        private BaseListingViewModel ViewModel => BindingContext as BaseListingViewModel;

        protected override void InitVisual()
        {
            _searchBar = new ESearchBar
            {
                ClassId = "SearchBar",
            };

            var searchBarLayout = new EStackLayout
            {
                Children = { _searchBar },
            };

            // Footer gets a non-null value so the FooterTemplate is rendered; InitBindings then
            // binds Footer to the binding context itself, so FooterViewCell sees the view model.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new CellTypeTemplateSelector(),
                IsPullToRefreshEnabled = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                Footer = new object(),
                HasUnevenRows = true,
                ClassId = "ItemListingListView",
            };

            _layout = new EStackLayout
            {
                Children = { _listView }
            };

            // SpecialView is placed only if it is already set when InitVisual runs; both inserts
            // use index 0, so the search bar, inserted second, ends up above the special view.
            if (SpecialView != null)
            {
                _layout.Children.Insert(0, SpecialView);
            }

            if (ViewModel.IsSearchable)
            {
                _layout.Children.Insert(0, searchBarLayout);
            }

            _mainLayout = new EStackLayout
            {
                Children = { _layout },
            };

            Content = _mainLayout;
        }

        protected override void InitBindings()
        {
            _searchBar.SetBinding(SearchBar.PlaceholderProperty, nameof(ViewModel.SearchBarPlaceholder));
            _searchBar.SetBinding(SearchBar.TextProperty, nameof(ViewModel.SearchBarText));

            _listView.SetBinding(ListView.FooterProperty, ".");

            // Decided once at binding time: grouped lists read Groups and use HeaderViewCell
            // headers, flat lists read Items.
            if (ViewModel.IsGrouped)
            {
                _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ViewModel.Groups));
                _listView.IsGroupingEnabled = ViewModel.IsGrouped;
                _listView.GroupHeaderTemplate = new DataTemplate(typeof(HeaderViewCell));
            }
            else
            {
                _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ViewModel.Items));
            }

            // Pull-to-refresh is turned off while the view model is loading.
            _listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, nameof(ViewModel.IsLoading), converter: new NegativeBoolConverter());

            // The text reaches the view model at once, but Reset runs only when no other change
            // arrives within 500 ms; the text is copied again after the wait because it may have
            // changed during it.
            _searchBar.TextChanged += async (sender, args) =>
            {
                ViewModel.SearchBarText = _searchBar.Text;

                if (await WaitForFurtherInput())
                {
                    ViewModel.HasSearched = true;
                    ViewModel.SearchBarText = _searchBar.Text;
                    await ViewModel.Reset(REQUEST_LIMIT);
                }
            };

            _searchBar.SearchButtonPressed += async (sender, args) =>
           {
               // Setting -1 makes every debounce wait still running return false, so the button
               // press does not also trigger a second Reset from typing.
               _numberOfRunningInputs = -1;
               ViewModel.HasSearched = true;
               ViewModel.SearchBarText = _searchBar.Text;
               await ViewModel.Reset(REQUEST_LIMIT);
           };

            _listView.Refreshing += async (sender, args) =>
            {
                await ViewModel.Reset(REQUEST_LIMIT);
                // Ends the refresh spinner only after the reset has completed.
                _listView.IsRefreshing = false;
            };

            _listView.ItemSelected += (sender, args) =>
            {
                // Errors from logging or GotoItem are logged rather than rethrown, and the
                // selection is still cleared afterwards.
                try
                {
                    var cardModel = ((ListView) sender).SelectedItem as CardViewCellModel;

                    if (cardModel != null)
                    {
                        ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {cardModel.Title} ID: {cardModel.Id}");
                        GotoItem(cardModel);    
                    }
                }
                catch (Exception ex)
                {
                    ViewModel.LogAction(LogActionType.ExceptionError, $"(_listView.ItemSelected) Ex: {ex.Message}");
                }

                // Clearing the selection lets the same row be tapped again; it raises ItemSelected
                // once more with no selected item, which the null check above skips.
                _listView.SelectedItem = null;
            };

            _listView.ItemAppearing += async (object sender, ItemVisibilityEventArgs e) =>
            {
                // Prevent Appearing events from being called until the items are finished loading
                // so we arent infinitely fetching pages because of the cells that are appearing whilst loading
                if (ViewModel.IsLoading || ViewModel.ItemsEmpty)
                    return;

                var cardModel = e.Item as CardViewCellModel;
                // Scrolling is locked while the next page loads, and the IsLoading guard above
                // stops cells that appear during the load from requesting further pages.
                if (cardModel != null && ViewModel.IsLastCell(cardModel))
                {
                    _listView.Scrollable = false;
                    await ViewModel.FetchNextPage();
                    _listView.Scrollable = true;
                }
            };

            _tapGestureRecognizer = new TapGestureRecognizer();
            _tapGestureRecognizer.Tapped += (s, e) => 
            {
                _searchBar.Unfocus();
            };
            // While the search bar has focus the list ignores touches and a tap on the main layout
            // unfocuses the search bar; the recognizer is removed on unfocus so it is never added
            // twice.
            _searchBar.Focused += (s, e) =>
            {
                _listView.IsEnabled = false;
                _mainLayout.GestureRecognizers.Add(_tapGestureRecognizer);
            };
            _searchBar.Unfocused += (s, e) =>
            {
                _listView.IsEnabled = true;
                _mainLayout.GestureRecognizers.Remove(_tapGestureRecognizer);
            };
        }

        /// <summary>
        /// Set the ListView's item template. Use this to overwrite the default item template.
        /// </summary>
        /// <param name="template">Template.</param>
        public void SetListViewTemplate(DataTemplate template)
        {
            _listView.ItemTemplate = template;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Focuses the search bar on appearing only when search is selected and nothing has
            // been typed yet.
            if (String.IsNullOrWhiteSpace(ViewModel.SearchBarText) && ViewModel.SearchSelected)
            {
                _searchBar.Focus();
            }

            // On Android the search bar is collapsed and hidden each time the page appears; its
            // wrapping layout stays in the page.
            if (Device.RuntimePlatform == "Android")
            {
                _searchBar.HeightRequest = 0;
                _searchBar.IsVisible = false;
            }
        }

        /// <summary>
        /// Add or remove the Special View
        /// </summary>
        /// <param name="visible">If true and not already in layout, will add it.  If false, will remove it.</param>
        public void SetSpecialViewVisible(bool visible)
        {
            // Inserts at index 0, so when a search bar is present the special view is placed above
            // it, unlike the order InitVisual produces.
            if (visible)
            {
                if (!_layout.Children.Contains(SpecialView))
                {
                    _layout.Children.Insert(0, SpecialView);
                }
            }
            else
            {
                if (_layout.Children.Contains(SpecialView))
                {
                    _layout.Children.Remove(SpecialView);
                }
            }
        }

        /// <summary>
        /// Example: "a" then "ab" typed 200 ms apart raise the count to 1 then 2; the first wait
        /// ends and lowers it to 1, returning false, and the second lowers it to 0, returning true,
        /// so one Reset runs.
        /// </summary>
        private async Task<bool> WaitForFurtherInput()
        {
            _numberOfRunningInputs++;
            await Task.Delay(500);
            if (_numberOfRunningInputs > 0)
            {
                _numberOfRunningInputs--;
            }

            return _numberOfRunningInputs == 0;
        }
    }
}
