/*
 * Puts an Android SearchView into the activity toolbar for the three pages registered below and
 * forwards its text to the page. The view is added when the element is an ISearchPage that is the
 * current page of its NavigationPage. It is removed when that page disappears. When a pop returns
 * to a search page, it is added again and the search text is reset to empty. The toolbar belongs
 * to the activity, not the page, so HasSearch prevents duplicates and removal keeps the view off
 * other pages. Pop handlers are attached on window attach and detached in Dispose.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using GARMEVIO.Mobile.Core.Pages;
using Android.Graphics;
using Xamarin.CommunityToolkit.Extensions;

[assembly: ExportRenderer(typeof(GARMEVIO.Mobile.Core.Pages.ReceiveItemsPage), typeof(GARMEVIO.Mobile.Droid.Renderers.SearchPageRenderer))]
[assembly: ExportRenderer(typeof(GARMEVIO.Mobile.Core.Pages.AddItemsPage), typeof(GARMEVIO.Mobile.Droid.Renderers.SearchPageRenderer))]
[assembly: ExportRenderer(typeof(GARMEVIO.Mobile.Core.Pages.PurchaseOrder.PurchaseOrdersPage), typeof(GARMEVIO.Mobile.Droid.Renderers.SearchPageRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    public class SearchPageRenderer : PageRenderer
    {
        Context _context;
        NavigationPage _navigationPage;

        public SearchPageRenderer(Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Element is ISearchPage)
            {
                var page = Element as Page;

                // Removing before adding leaves one subscription per navigation page even if the
                // view is attached to the window several times.
                if (page?.Parent is NavigationPage navPage)
                {
                    navPage.Popped -= HandleNavigationPagePopped;
                    navPage.PoppedToRoot -= HandleNavigationPagePopped;
                    navPage.Popped += HandleNavigationPagePopped;
                    navPage.PoppedToRoot += HandleNavigationPagePopped;
                    _navigationPage = navPage;
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (Element is ISearchPage)
            {
                var page = Element as Page;

                if (page?.Parent is NavigationPage navPage)
                {
                    // Adds only when this page is actually on top; the Disappearing handler then
                    // removes the view whenever the page leaves the screen.
                    if (navPage.CurrentPage is ISearchPage)
                    {
                        AddSearchToToolbar(page.BindingContext as ISearchViewModel);
                        page.Disappearing += (sender, ea) => RemoveSearchView();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            var toolBar = GetToolbar();

            if (disposing && _navigationPage != null)
            {
                _navigationPage.Popped -= HandleNavigationPagePopped;
                _navigationPage.PoppedToRoot -= HandleNavigationPagePopped;
                _navigationPage = null;
            }

            base.Dispose(disposing);
        }

        void HandleNavigationPagePopped(object sender, NavigationEventArgs e)
        {
            var navPage = sender as NavigationPage;

            // sender is the navigation page; after a pop its CurrentPage is the page now shown,
            // which need not be this renderer's element.
            if (navPage != null && navPage.CurrentPage is ISearchPage searchPage)
            {
                AddSearchToToolbar(navPage.CurrentPage.BindingContext as ISearchViewModel);
                searchPage.OnSearchBarTextChanged(string.Empty);
            }
        }

        bool HasSearch(AndroidX.AppCompat.Widget.Toolbar toolBar)
        {
            return FindSearchView(toolBar) != null;
        }

        /// <summary>
        /// Checks only the toolbar's direct children and returns the first SearchView, or null.
        /// </summary>
        SearchView FindSearchView(AndroidX.AppCompat.Widget.Toolbar toolBar)
        {
            for (int i = 0; i < toolBar.ChildCount; i++)
            {
                var child = toolBar.GetChildAt(i);

                if (child is SearchView v)
                {
                    return v;
                }
            }

            return null;
        }

        void AddSearchToToolbar(ISearchViewModel viewModel)
        {
            var toolBar = GetToolbar();

            if (toolBar != null)
            {
                if (HasSearch(toolBar))
                    return;

                // Starts collapsed to its icon unless the view model reports search focus, in
                // which case it opens expanded.
                var searchView = new SearchView(_context)
                {
                    Focusable = true,
                    FocusableInTouchMode = true,
                    Iconified = true
                };

                if (viewModel != null && viewModel.IsSearchFocused)
                {
                    searchView.Iconified = false;
                }

                searchView.SetBackgroundColor(Android.Graphics.Color.Transparent);
                searchView.SetImeOptions(Android.Views.InputMethods.ImeAction.Search);
                searchView.SetInputType(InputTypes.TextVariationFilter);
                // Removes the default width cap so the expanded field can stretch across the
                // toolbar.
                searchView.SetMaxWidth(int.MaxValue);
                searchView.SetQueryHint($"{viewModel?.SearchBarPlaceholder ?? "Search"}");
                searchView.QueryTextChange += HandleQueryTextChange;

                var layoutParams = new AndroidX.AppCompat.App.ActionBar.LayoutParams(AndroidX.AppCompat.Widget.Toolbar.LayoutParams.WrapContent, AndroidX.AppCompat.Widget.Toolbar.LayoutParams.MatchParent);

                // Looks up the platform's internal ids for the search bar row and query text field
                // by name so they can be styled; the cast assumes the bar is a LinearLayout.
                int searchBarId = searchView.Context.Resources.GetIdentifier("android:id/search_bar", null, null);

                var searchBar = (LinearLayout) searchView.FindViewById(searchBarId);

                int searchTextId = searchView.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
                var searchText = searchView.FindViewById(searchTextId);

                if(searchText is TextView textView)
                {
                    textView.SetTextColor(Android.Graphics.Color.White);
                }

                var transition = new Android.Animation.LayoutTransition();
                // Closing clears the query without submitting it, drops focus and collapses the
                // view back to its icon.
                searchView.Close += (sender, args) =>
                {
                    searchView.SetQuery("", false);
                    searchView.ClearFocus();
                    searchView.OnActionViewCollapsed();
                    searchBar.LayoutTransition = transition;
                };

                searchBar.LayoutTransition = transition;
                searchBar.SetGravity(GravityFlags.Right);
                // Right gravity on both the bar and the layout params keeps the view at the
                // toolbar's end.
                layoutParams.Gravity = (int)GravityFlags.Right;
                toolBar.AddView(searchView, layoutParams);
            }
        }

        void RemoveSearchView()
        {
            var toolBar = GetToolbar();

            if (toolBar != null)
            {
                var searchView = FindSearchView(toolBar);

                if (searchView != null)
                {
                    toolBar.RemoveView(searchView);
                }
            }
        }

        void HandleQueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (Element is ISearchPage searchPage)
            {
                searchPage.OnSearchBarTextChanged(e.NewText);
            }
        }

        /// <summary>
        /// Uses the current activity from the CurrentActivity plugin and the app's toolbar id;
        /// FindViewById returns null when no such view exists, which callers check.
        /// </summary>
        AndroidX.AppCompat.Widget.Toolbar GetToolbar()
        {
            var activity = this.GetActivity();
            
              return activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
        }

        Android.App.Activity GetActivity()
        {
            return Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
        }
    }
}
