/*
 * Lists the status codes that can be applied to one item, identified by an id and an ItemType.
 * Init resolves the tool service, sets the page texts and logs the open. It then waits for
 * AndroidModalDelay, loads the item and takes the item's StatusCodeId as the starting selection
 * before calling Refresh. UpdateSelected changes the selection held in _selectedId. Save sends
 * that selection with the item's InvKeyHash.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists the status codes for an item; the chosen status is saved through "StatusChanges".
    /// Choosing the item's current status again clears it.
    /// </summary>
    public class StatusListingViewModel : BaseListingViewModel
    {
        private readonly Guid _id;
        private readonly ItemType _itemType;
        private ToolService _toolService;
        private ToolModel _tool;
        private Guid? _selectedId;

        public StatusListingViewModel(Guid id, ItemType itemType)
        {
            _id = id;
            _itemType = itemType;
            InitBase();
        }

        internal override async void Init()
        {
            _toolService = Resolver.Resolve<ToolService>();
            _toolService.OnApiErrorMessage += VmOnApiErrorMessage;

            Title = "Status";
            EmptyTypeText = "Statuses";
            LogAction();

            await AndroidModalDelay();
            _tool = await _toolService.GetToolById(_id, _itemType);
            // If the item cannot be loaded, the selection stays null and Save returns false.
            _selectedId = _tool?.StatusCodeId;
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;

            // Asks the base class's search service for the current Page of status codes.
            var statuses = await _searchService.GetStatusCodes(Page);

            if (statuses != null)
            {
                // Paging values are updated even when overlapping calls keep this result's rows
                // out of the list.
                Page = statuses.Page;
                PageSize = statuses.PageSize;
                TotalRecordCount = statuses.TotalRecordCount;
                // Only a refresh running alone adds its cards, so overlapping loads do not add
                // rows twice.
                if (RefreshCalls == 1)
                {
                    foreach (var status in statuses.Results)
                    {
                        Items.Add(new CardViewCellModel
                        {
                            Id = status.Id,
                            Title = status.Title,
                            Detail = status.Number,
                            TextColor = AppInfo.Material.Colour.PrimaryDark,
                            DetailTextColor = AppInfo.Material.Colour.FadeGrey
                        });
                    }
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }

        /// <summary>
        /// Selects the status; returns false when the status was already selected (or is empty),
        /// which clears the selection.
        /// </summary>
        public bool UpdateSelected(Guid id)
        {
            // Example: with A selected, UpdateSelected(A) sets the selection to null and returns
            // false. UpdateSelected(B) then selects B and returns true.
            if (id == Guid.Empty || _selectedId == id)
            {
                _selectedId = null;
                return false;
            }

            _selectedId = id;
            return true;
        }

        /// <summary>
        /// Saves the selected status (none clears it) on the item.
        /// </summary>
        public async Task<bool> Save()
        {
            // No item was loaded, so nothing is sent.
            if (_tool == null)
            {
                return false;
            }

            // IsBusy is true only while the update call is awaited.
            IsBusy = true;
            var saved = await _toolService.UpdateStatus(_tool.InvKeyHash, _selectedId);
            IsBusy = false;
            return saved;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            // Uses the class name as the log label.
            Log(nameof(StatusListingViewModel), type, message);
        }
    }
}
