using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The entity search shared by the employee, location and stock location lists: a text search
    /// with one filter that appends its results, and the list a scan found.
    /// </summary>
    public abstract class EntitySearchListingViewModel : BaseListingViewModel
    {
        private int _refreshVersion;

        /// <summary>
        /// Takes the paging values from the search; only the most recently started call appends
        /// results.
        /// </summary>
        protected async Task SearchEntities(EntityFilterType filter, bool transferrableOnly = false)
        {
            RefreshCalls++;
            var version = ++_refreshVersion;
            IsLoading = true;
            var search = new EntitySearch(_searchService, SearchBarText, filter, Page, PageSize, transferrableOnly);
            await search.Search();

            Page = search.Page;
            PageSize = search.PageSize;
            TotalRecordCount = search.TotalRecordCount;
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

        /// <summary>
        /// Replaces the list with the entities a scan found.
        /// </summary>
        public virtual void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            RefreshCalls++;
            IsLoading = true;
            Page = e.Page;
            PageSize = e.PageSize;
            TotalRecordCount = e.TotalResults;
            if (RefreshCalls == 1)
            {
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
