using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of the searchable, paged list view models shown by BaseListingPage. A subclass loads
    /// page Page of PageSize items in Refresh; Reset starts again at page 1 and FetchNextPage
    /// loads the next page while items remain.
    /// </summary>
    public abstract class BaseListingViewModel : BaseViewModel, IBaseListingViewModel
    {
        protected SearchService _searchService = Resolver.Resolve<SearchService>();

        /// <summary>
        /// Raised by subclasses when a load has finished.
        /// </summary>
        public EventHandler FinishedLoading;

        /// <summary>
        /// Counts the Refresh calls running at once; only a call that sees 1 adds its results.
        /// </summary>
        public int RefreshCalls { get; set; }

        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 25;
        public long TotalRecordCount { get; set; }

        ObservableCollection<CardViewCellModel> _items = new ObservableCollection<CardViewCellModel>();
        public ObservableCollection<CardViewCellModel> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value))
                    return;

                _items = value;
                OnPropertyChanged(nameof(Items));
                OnPropertyChanged(nameof(ItemsEmpty));
                OnPropertyChanged(nameof(IsFooterVisible));
            }
        }

        public bool ItemsEmpty => Items == null || Items.Count == 0;

        ObservableCollection<CardViewCellModelCollection> _groups;
        public ObservableCollection<CardViewCellModelCollection> Groups
        {
            get => _groups;
            set
            {
                if (Equals(_groups, value))
                    return;

                _groups = value;
                OnPropertyChanged(nameof(Groups));
            }
        }

        /// <summary>
        /// Read by the page when it builds the list, so it is set in Init.
        /// </summary>
        public bool IsGrouped { get; set; }

        bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(nameof(ItemsEmpty));
                OnPropertyChanged(nameof(IsFooterVisible));
            }
        }

        /// <summary>
        /// Read by the page when it builds the list, so it is set in Init.
        /// </summary>
        public bool IsSearchable { get; set; }

        bool _searchIsFocused;
        public bool SearchIsFocused
        {
            get => _searchIsFocused;
            set
            {
                if (_searchIsFocused == value)
                    return;

                _searchIsFocused = value;
                OnPropertyChanged(nameof(SearchIsFocused));
            }
        }

        /// <summary>
        /// When set, the page focuses an empty search bar on appearing.
        /// </summary>
        public bool SearchSelected { get; set; }

        /// <summary>
        /// Set by the page once the user has searched.
        /// </summary>
        public bool HasSearched { get; set; }

        string _searchBarPlaceholder;
        public string SearchBarPlaceholder
        {
            get => _searchBarPlaceholder;
            set
            {
                if (string.Equals(_searchBarPlaceholder, value, StringComparison.Ordinal))
                    return;

                _searchBarPlaceholder = value;
                OnPropertyChanged(nameof(SearchBarPlaceholder));
            }
        }

        string _searchBarText;
        public string SearchBarText
        {
            get => _searchBarText;
            set
            {
                if (string.Equals(_searchBarText, value, StringComparison.Ordinal))
                    return;

                _searchBarText = value;
                OnPropertyChanged(nameof(SearchBarText));
            }
        }

        string _emptyTypeText = "Items";
        /// <summary>
        /// What the list holds, for the footer shown when it is empty ("No Locations").
        /// </summary>
        public string EmptyTypeText
        {
            get => _emptyTypeText;
            set
            {
                if (string.Equals(_emptyTypeText, value, StringComparison.Ordinal))
                    return;

                _emptyTypeText = value;
                OnPropertyChanged(nameof(EmptyTypeText));
                OnPropertyChanged(nameof(FooterText));
            }
        }

        /// <summary>
        /// Footer text, shown when loading has finished with an empty list.
        /// </summary>
        public string FooterText => $"No {EmptyTypeText}";

        public bool IsFooterVisible => !IsLoading && ItemsEmpty;

        /// <summary>
        /// Loads page Page of PageSize items into Items.
        /// </summary>
        public virtual Task Refresh()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Clears the list and loads it again from page 1.
        /// </summary>
        public virtual async Task Reset(int pageSize = 25)
        {
            Page = 1;
            PageSize = pageSize;
            TotalRecordCount = 0;
            Items.Clear();
            OnPropertyChanged(nameof(ItemsEmpty));
            await Refresh();
        }

        /// <summary>
        /// Loads the next page when not all records are listed yet.
        /// </summary>
        public async Task FetchNextPage()
        {
            if (Items.Count >= TotalRecordCount)
            {
                return;
            }

            Page++;
            await Refresh();
        }

        public bool IsLastCell(CardViewCellModel model)
        {
            return Items.Count > 0 && Items[Items.Count - 1] == model;
        }

        protected void ItemsAdd(CardViewCellModel item)
        {
            Items.Add(item);
            OnPropertyChanged(nameof(ItemsEmpty));
            OnPropertyChanged(nameof(IsFooterVisible));
        }

        protected Task ItemsAdd(IEnumerable<CardViewCellModel> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
            OnPropertyChanged(nameof(ItemsEmpty));
            OnPropertyChanged(nameof(IsFooterVisible));
            return Task.CompletedTask;
        }
    }
}
