/*
 * Shows one page of item summaries belonging to a single entity as cards. The constructor stores
 * the filter settings before calling InitBase. InitItems waits for AndroidModalDelay and then runs
 * Refresh, which asks the search service for the entity's items, lets the optional customizer
 * filter them, and hands the page to AddItems. AddItems copies the paging values, turns each
 * summary into a CardViewCellModel whose tap is forwarded through ItemInfoClicked, and regroups
 * Items into Groups.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the items under one entity (employee, location, category, description, model) from
    /// "{type}/{id}/ItemSummaries". Each card raises ItemInfoClicked when it is tapped.
    /// </summary>
    public class FilteredItemslListingViewModel : ToolListingViewModel
    {
        /// <summary>
        /// Items info button clicked
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;

        private readonly EntityType _filterType;
        private readonly Guid _id;
        /// <summary>
        /// Passed to the query unchanged, null included.
        /// </summary>
        private readonly bool? _onlyPositiveQuantities;
        /// <summary>
        /// Optional; when it is null, the results are used as the search service returns them.
        /// </summary>
        private readonly IItemSearchCustomizer _customizer;

        public FilteredItemslListingViewModel(EntityType filterType, Guid id, bool? onlyPositiveQuantities = null, IItemSearchCustomizer customizer = null)
        {
            _filterType = filterType;
            _id = id;
            _onlyPositiveQuantities = onlyPositiveQuantities;
            _customizer = customizer;
            InitBase();
        }

        /// <summary>
        /// The route name of the filter; the category listing opens this page as ToolType.
        /// </summary>
        private string RouteType => _filterType == EntityType.ToolType ? nameof(EntityType.Category) : _filterType.ToString();

        public override void InitSetup()
        {
            IsSearchable = false;
            Title = "Items";
        }

        public override async void InitItems()
        {
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            // RefreshCalls counts the refreshes still running. It goes up before the await and
            // down only after AddItems, so AddItems sees 1 only when no other Refresh overlaps
            // this one.
            RefreshCalls++;
            IsLoading = true;

            var toolsList = await _searchService.GetToolsByQuery(_id, RouteType, Page, PageSize, _onlyPositiveQuantities);

            if (toolsList != null && _customizer != null)
            {
                toolsList.Results = _customizer.FilterResults(toolsList.Results);
            }

            AddItems(toolsList);
            RefreshCalls--;
        }

        private void AddItems(PagedResultSet<ItemSummaryModel> items)
        {
            if (items != null)
            {
                Page = items.Page;
                PageSize = items.PageSize;
                TotalRecordCount = items.TotalRecordCount;
                // When two refreshes overlap, the one that finishes first sees 2 and adds no
                // cards, leaving IsLoading true; the last one to finish builds the cards.
                if (RefreshCalls == 1)
                {
                    foreach (var item in items.Results)
                    {
                        string modelinfo = item.ModelInfo.TrailOff(22);
                        // Nulls become empty text, so Number "T-12" with no AssignedTo gives
                        // "T-12".
                        string number = (item.Number ?? "") + (item.AssignedTo ?? "");
                        string numberInfo = number.TrailOff(22);

                        var newItem = new CardViewCellModel() { Title = item.ModelDescription.TrailOff(22), Detail = (modelinfo + "\n" + numberInfo).RemoveStr("()"), GroupedBy = item.CategoryName, Value = item.ItemTypeName, ImageUrl = item.Image, Id = item.Id, DefaultNoImage = item.DefaultNoImage, IconUrl = AppInfo.Material.Icons.Info, IsTransferable = item.IsTransferable, IconClickable = true, LabelClassId = item.ModelDescription, TextColor = AppInfo.Material.Colour.PrimaryDark, DetailTextColor = AppInfo.Material.Colour.FadeGrey };

                        newItem.OnClicked += (object s, EventArgs e) =>
                        {
                            var selected = (CardViewCellModel)s;
                            // Forwards the tapped card's Id and Value (the item type name) to
                            // subscribers; when nothing is subscribed, nothing happens.
                            ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs() { Id = selected.Id, Value = selected.Value });
                        };
                        Items.Add(newItem);
                    }
                    Groups = null;
                    Groups = Items.ToGroupedCollection();
                    IsLoading = false;
                }
            }
            else
            {
                // A null result only ends loading; Page, PageSize and TotalRecordCount keep their
                // previous values.
                IsLoading = false;
            }
        }
    }
}
