/*
 * Lists the models of one category, one page at a time, in a searchable, grouped picker. Each
 * Refresh queries the search service with the current page, the search text and the category id. A
 * version counter makes sure that only the most recently started call writes paging, Items and
 * Groups, so a slow, stale response is dropped. Each card has a clickable info icon that raises
 * ItemInfoClicked with the card's Id. GetModelPage builds a detail page for a chosen model.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class ReqTicketToolListingViewModel : ToolListingViewModel
    {
        /// <summary>
        /// Sent unchanged with every GetAllModels query.
        /// </summary>
        private string _categoryId;
        /// <summary>
        /// Example: call A takes version 1, then call B takes 2 before A's await returns. A then
        /// sees 1 != 2 and discards its results.
        /// </summary>
        private int _refreshVersion;

        public ReqTicketToolListingViewModel(string categoryId)
        {
            _categoryId = categoryId;
            InitBase();
        }

        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;

        public override void InitSetup()
        {
            IsSearchable = true;
            IsGrouped = true;
            SearchBarPlaceholder = "Search Items";
            Title = "Add Items";
        }

        /// <summary>
        /// Waits for the modal delay before loading the first page.
        /// </summary>
        public override async void InitItems()
        {
            await AndroidModalDelay();

            await Refresh();
        }

        /// <summary>
        /// RefreshCalls counts calls in flight; only the most recently started call adds results to
        /// Items and rebuilds Groups.
        /// </summary>
        public override async Task Refresh()
        {
            RefreshCalls++;
            var version = ++_refreshVersion;
            IsLoading = true;

            var modelResults = await _searchService.GetAllModels(Page, PageSize, SearchBarText, ToolTypeFilter.All, _categoryId);

            // A null response, or one that is no longer the latest, leaves Page, PageSize and
            // TotalRecordCount untouched.
            if (modelResults != null && version == _refreshVersion)
            {
                Page = modelResults.Page;
                PageSize = modelResults.PageSize;
                TotalRecordCount = modelResults.TotalRecordCount;
                foreach (var result in modelResults.Results)
                {
                    var cellModel = new CardViewCellModel
                    {
                        Title = result.Line1,
                        Detail = result.Line2,
                        GroupedBy = result.Category,
                        ImageUrl = result.ImageUrl,
                        Id = result.Id,
                        Value = null,
                        IconUrl = AppInfo.Material.Icons.Info,
                        DefaultNoImage = "template_icon.png",
                        IconClickable = true,
                        LabelClassId = result.Line1,
                        MasterNumber = result.MasterNumber
                    };

                    // The handler treats the sender as the clicked cell and forwards only its Id
                    // to ItemInfoClicked subscribers.
                    cellModel.OnClicked += (s, e) =>
                    {
                        var model = (CardViewCellModel)s;

                        ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs
                        {
                            Id = model.Id
                        });
                    };

                    // Cells are kept only by the most recently started call; an older call
                    // discards them.
                    if (version == _refreshVersion)
                    {
                        Items.Add(cellModel);
                    }
                }
            }

            // A stale call leaves IsLoading and Groups alone, because the newer call still owns
            // them.
            if (version == _refreshVersion)
            {
                if (Items.Count > 0)
                {
                    var groups = Items.ToGroupedCollection();
                    Groups = null;
                    Groups = groups;
                    IsLoading = false;
                }
                else
                {
                    IsLoading = false;
                }
            }

            // Decremented for stale calls too, so the count only covers calls still awaiting the
            // service.
            RefreshCalls--;
        }

        public ModelDetailPage GetModelPage(Guid modelId)
        {
            return new ModelDetailPage(modelId, null);
        }
    }
}
