/*
 * Shows the current user's tools on the "My Tools" screen as grouped cards, fetched page by page
 * from the search service under an All, Assigned or Responsible filter. InitSetup sets the fixed
 * display values, and InitItems waits for the Android modal delay before calling Refresh. Refresh
 * fetches a paged result set and optionally narrows it through the customizer. AddItems then turns
 * each summary into a CardViewCellModel whose click raises ItemInfoClicked with the card's Id and
 * Value. Groups is rebuilt from Items after each batch, and RefreshCalls stops overlapping
 * refreshes from adding cards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class MyToolListingViewModel : ToolListingViewModel
    {
        /// <summary>
        /// Items info button clicked
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemInfoClicked;

		/// <summary>
		/// A new list is built on every read, holding the three values offered for CurrentFilter.
		/// </summary>
		public List<EntityFilterType> Filters => new List<EntityFilterType> { EntityFilterType.All, EntityFilterType.Assigned, EntityFilterType.Responsible };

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

        /// <summary>
        /// Optional; when it is null, results reach AddItems unfiltered.
        /// </summary>
        private readonly IItemSearchCustomizer _customizer;

        public MyToolListingViewModel(IItemSearchCustomizer customizer = null)
        {
            _customizer = customizer;
            InitBase();
        }

        public override void InitSetup()
        {
            IsSearchable = false;
            Title = "My Tools";
        }

        public override async void InitItems()
        {
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;

            // Sends the current Page, PageSize and CurrentFilter; a null result is handled inside
            // AddItems.
            var toolsList = await _searchService.GetMyTools(Page, PageSize, CurrentFilter);

            if (_customizer != null && toolsList != null)
            {
                toolsList.Results = _customizer.FilterResults(toolsList.Results);
            }

            AddItems(toolsList);
            // Decremented only after AddItems, so AddItems sees a count that includes this call,
            // and a value of 1 there means no other refresh is running.
            RefreshCalls--;
        }

        private void AddItems(PagedResultSet<ItemSummaryModel> items)
        {
            // When the result is null, the paging values keep their old contents and only
            // IsLoading is cleared.
            if (items != null)
            {
                Page = items.Page;
                PageSize = items.PageSize;
                TotalRecordCount = items.TotalRecordCount;
                // When another refresh overlaps, the paging values still update, but no cards are
                // added and this call does not clear IsLoading.
                if (RefreshCalls == 1)
                {
                    foreach (var item in items.Results)
                    {
                        // Model info and the combined number text are each passed through
                        // TrailOff(22) before display.
                        string modelinfo = item.ModelInfo.TrailOff(22);
                        // Joins Number and AssignedTo, treating null parts as empty; for example,
                        // "T-100" with a null AssignedTo gives "T-100".
                        string number = (item.Number ?? "") + (item.AssignedTo ?? "");
                        if (number == null) {
                            number = "";
                        }

                        string numberInfo = number.TrailOff(22);

                        // Detail puts the model info and the number text on separate lines, then
                        // applies RemoveStr("()") to the joined string.
                        var newItem = new CardViewCellModel() { Title = item.ModelDescription.TrailOff(22), Detail = (modelinfo + "\n" + numberInfo).RemoveStr("()"), GroupedBy = item.CategoryName, Value = item.ItemTypeName, ImageUrl = item.Image, Id = item.Id, DefaultNoImage = item.DefaultNoImage, IconUrl = AppInfo.Material.Icons.Info, IsTransferable = item.IsTransferable, IconClickable = true, LabelClassId = item.ModelDescription, TextColor = AppInfo.Material.Colour.PrimaryDark, DetailTextColor = AppInfo.Material.Colour.FadeGrey };

                            // Create an event for redirecting to the item details page when clicking on (i) or the item itself
                           
                        newItem.OnClicked += (object s, EventArgs e) =>
                        {
                            // The sender is cast to CardViewCellModel, so OnClicked must be raised
                            // with the card itself as sender.
                            var selected = (CardViewCellModel)s;
                                ItemInfoClicked?.Invoke(s, new ItemSelectedEventArgs() { Id = selected.Id, Value = selected.Value });
                        };
                        Items.Add(newItem);
                    }
                    // Groups is set to null and then rebuilt from all of Items, which Refresh
                    // never clears, so cards from earlier pages stay in the groups.
                    Groups = null;
                    Groups = Items.ToGroupedCollection();
                    IsLoading = false;
                }
            }
            else
            {
                IsLoading = false;
            }
        }

        private void _tapClickableLabelViewModel_OnClickedEvent(object sender, EventArgs e)
        {
            var selected = (CardViewCellModel)sender;
                ItemInfoClicked?.Invoke(sender, new ItemSelectedEventArgs() { Id = selected.Id, Value = selected.Value });
        }
    }
}
