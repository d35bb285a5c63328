/*
 * Lists locations for the "Items By Location" screen, backed by an entity search that narrows
 * results to one of three location filters and pages them. Init sets the display text and the
 * default filter, waits for the Android modal delay, then runs Refresh. RefreshFromBarCode instead
 * takes results already produced by a barcode scan. Both paths copy Page, PageSize and
 * TotalRecordCount from their source and add to the inherited Items collection. RefreshCalls
 * counts refreshes in progress, and _refreshVersion lets only the newest Refresh add its results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class LocationListingViewModel : BaseListingViewModel
    {
        /// <summary>
        /// Incremented by each Refresh; a call compares the value it captured with the current one
        /// after its await to tell whether a newer Refresh has started since.
        /// </summary>
        private int _refreshVersion;

        bool _isVerify;
        public bool IsVerify
        {
            get { return _isVerify; }
            set
            {
                if (_isVerify == value)
                    return;
                _isVerify = value;
                OnPropertyChanged(nameof(IsVerify));
            }
        }
        
        bool _isCount;
        public bool IsCount
        {
            get { return _isCount; }
            set
            {
                if (_isCount == value)
                    return;
                _isCount = value;               
                OnPropertyChanged(nameof(IsCount));
            }
        }

        /// <summary>
        /// A new list is built on every read, holding the three values offered for CurrentFilter.
        /// </summary>
        public List<EntityFilterType> Filters => new List<EntityFilterType> { EntityFilterType.AllLocations, EntityFilterType.Project, EntityFilterType.StockLocation };
        EntityFilterType _entityFilterType;
        public EntityFilterType CurrentFilter
        {
            get { return _entityFilterType; }
            set
            {
                if (_entityFilterType == value)
                    return;
                _entityFilterType = value;
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        public LocationListingViewModel()
        {
            InitBase();
        }

        internal override async void Init()
        {
            // Each run of Init resets the filter to AllLocations, so a filter chosen before Init
            // is overwritten.
            CurrentFilter = EntityFilterType.AllLocations;
            IsSearchable = true;
            Title = "Items By Location";
            SearchBarPlaceholder = "Search Locations";
            EmptyTypeText = "Locations";
            // IsVerify must already be set when Init runs for this title to appear; setting it
            // later leaves Title unchanged.
            if (IsVerify)
            {
                Title = "Verify Tools by Location";
            }
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            // Captured before the await. For example, if calls 1 and 2 both start, _refreshVersion
            // becomes 2 and only call 2 passes the check below.
            var version = ++_refreshVersion;
            IsLoading = true;
            var search = new EntitySearch(_searchService, SearchBarText, CurrentFilter, Page, PageSize);
            await search.Search();

            // Every call writes these, including superseded ones, so the last call to finish
            // decides the paging values.
            Page = search.Page;
            PageSize = search.PageSize;
            TotalRecordCount = search.TotalRecordCount;
            // Only the most recently started call appends results. Items are not cleared here, so
            // the caller must clear them before a new search if it wants a fresh list.
            if (version == _refreshVersion)
            {
                foreach (var model in search.Results)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }

        public void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            RefreshCalls++;
            IsLoading = true;
            Page = e.Page;
            PageSize = e.PageSize;
            TotalRecordCount = e.TotalResults;
            // Only the outermost call (RefreshCalls of 1) clears and refills Items; an overlapping
            // call still updates the paging values but leaves the list as it is.
            if (RefreshCalls == 1) {
                Items.Clear();
                foreach (var model in e.Entities)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }
    }
}
