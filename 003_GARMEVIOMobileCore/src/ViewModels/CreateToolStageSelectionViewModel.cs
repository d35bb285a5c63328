/*
 * Lists existing entries of one kind (description, manufacturer, model or category) for picking in
 * the create-item wizard, fetched page by page through the search service with the current search
 * text. Init sets the title and the search bar, waits, then runs the first Refresh. Each Refresh
 * copies the page figures from the reply, appends the rows, and then puts a "< Create New ... >"
 * row at the top through AddRemoveLayoutCell. That row has Guid.Empty as its Id, which is how it
 * is told apart from real entries.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;
using XLabs.Platform.Services.Geolocation;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CreateToolStageSelectionViewModel : BaseListingViewModel, INotifyPropertyChanged
    {
        private readonly CreateToolType _listingType;
        private readonly string _toolTypeChar;
        private readonly ModelDataModel _createItem;
        /// <summary>
        /// Raised at the start of every Refresh; a refresh whose number is no longer the latest
        /// drops its results.
        /// </summary>
        private int _refreshVersion;

        public CreateToolStageSelectionViewModel(CreateToolType listingType, ModelDataModel createItem, string toolTypeChar)
        {
            _listingType = listingType;
            _createItem = createItem;
            _toolTypeChar = toolTypeChar;
            InitBase();
        }

        internal override async void Init()
        {
            // The enum name is used as text, so Manufacturer gives "Choose Manufacturer".
            Title = "Choose " + _listingType;
            LogAction();
            IsSearchable = true;
            SearchBarPlaceholder = "Search " + _listingType;
            SearchSelected = false;
            await AndroidModalDelay();
            await Refresh();
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log($"CreateToolStageSelectionViewModel({_listingType})", type, message);
        }

        public override async Task Refresh()
        {
            // RefreshCalls counts overlapping refreshes; only the most recent refresh adds its
            // results, so concurrent calls cannot add rows twice.
            RefreshCalls = RefreshCalls + 1;
            var version = ++_refreshVersion;
            IsLoading = true;
            var result = new PagedResultSet<CreateEntityModel>();
            switch (_listingType)
            {
                case CreateToolType.Description:
                    // Descriptions and categories are narrowed by the tool type character given to
                    // the constructor.
                    result = await _searchService.GetDescriptions(Page, PageSize, SearchBarText, _toolTypeChar);
                    break;
                case CreateToolType.Manufacturer:
                    result = await _searchService.GetManufacturers(Page, PageSize, SearchBarText);
                    break;
                case CreateToolType.Model:
                    // Models are narrowed by the category and manufacturer already picked; a null
                    // id, or a null item, is passed as a null string.
                    result = await _searchService.GetModels(Page, PageSize, SearchBarText, _createItem?.CategoryId?.ToString(), _createItem?.ManufacturerId?.ToString());
                    break;
                case CreateToolType.Category:
                    result = await _searchService.GetCategorySummaries(Page, PageSize, SearchBarText, _toolTypeChar);
                    break;
            }

            if (result != null && version == _refreshVersion)
            {
                // Page and size come back from the reply, so the next call asks with the values
                // the server used.
                Page = result.Page;
                PageSize = result.PageSize;
                TotalRecordCount = result.TotalRecordCount;
                var items = result.Results.Select(x => new CardViewCellModel { Id = x.Id, Title = x.Name });
                if (version == _refreshVersion)
                {
                    foreach (var item in items)
                    {
                        // Only model rows with a null or empty name are skipped; the other kinds
                        // keep every row.
                        if (_listingType != CreateToolType.Model)
                            ItemsAdd(item);
                        else if (!string.IsNullOrEmpty(item.Title)) ItemsAdd(item);
                    }
                    IsLoading = false;
                }
            }

            // Runs even when the reply was null or stale, so the create row is still offered.
            AddRemoveLayoutCell(true);
            FinishedLoading?.Invoke(this, null);
            IsLoading = false;
            // Decremented last, once this refresh has finished with the list.
            RefreshCalls = RefreshCalls - 1;
        }

        /// <summary>
        /// True puts the create row first unless it is already there, so repeated calls add at most
        /// one: [A, B] becomes [Create, A, B], and a second call leaves it as it is. False removes
        /// the first row only when its Id is Guid.Empty.
        /// </summary>
        public void AddRemoveLayoutCell(bool cellStatus)
        {
            if (cellStatus)
            {
                if (Items != null && ((Items.Any() && Items.First().Id != Guid.Empty) || !Items.Any()))
                {
                    Items.Insert(0, new CardViewCellModel
                    {
                        Id = Guid.Empty,
                        Title = $"< Create New {_listingType} >",
                        TextColor = GARMEVIO.Mobile.Core.AppInfo.Material.Colour.Brand
                    });
                }
            }
            else
            {
                if (Items != null && Items.Any() && Items.First().Id == Guid.Empty)
                {
                    Items.RemoveAt(0);
                }
            }
        }
    }
}
