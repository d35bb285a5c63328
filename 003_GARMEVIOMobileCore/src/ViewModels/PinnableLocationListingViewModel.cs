/*
 * Lists stock locations from the organisation tree so the user can choose one to pin. Refresh
 * replaces Items with the tree results from EntitySearch, which also supplies the paging values.
 * SetPinnedLocation passes the chosen card's Id and Title to the UserService resolved from the
 * XLabs container.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;


namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PinnableLocationListingViewModel : BaseListingViewModel
    {
        public PinnableLocationListingViewModel()
        {
            InitBase();
        }

        internal override async void Init()
        {
            IsSearchable = true;
            Title = "Stock Locations";
            SearchBarPlaceholder = "Search";
            EmptyTypeText = "Stock Locations";

            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            // Only the outermost refresh clears and reloads Items; an overlapping call leaves the
            // list as it is.
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (var model in GetOrgTree())
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }

        public Task<bool> SetPinnedLocation(CardViewCellModel model)
        {
            return Resolver.Resolve<UserService>().SetCurrentPinnedLocation(model.Id, model.Title);
        }

        private IEnumerable<CardViewCellModel> GetOrgTree()
        {
            var search = new EntitySearch(_searchService, SearchBarText);
            // LoadOrgTree is called without awaiting, with SearchBarText passed to the search. The
            // paging values are copied from the search before its Results are returned.
            search.LoadOrgTree();

            Page = search.Page;
            PageSize = search.PageSize;
            TotalRecordCount = search.TotalRecordCount;
            return search.Results;
        }
    }
}
