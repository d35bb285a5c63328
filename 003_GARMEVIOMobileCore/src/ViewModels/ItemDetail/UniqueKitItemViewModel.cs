/*
 * Detail view model for kits. SetupPage builds the kit's own rows, then lists up to 250 contained
 * items from ToolService.GetKitContent as linked cells. IsFooterVisible shows a "No Items" footer
 * when the kit has no contents. It fills Actions for the kit and LinkedActions for its contained
 * items. When the content query returns null, the actions, sections and footer are left as they
 * were.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    public class UniqueKitItemViewModel : ItemDetailViewModel
    {
        #region Constructor 
        public UniqueKitItemViewModel(Guid id, string pageName = "", bool isExpressCheckIn = false) : base(id, ItemType.Kit)
        {
            _pageName = pageName;
            _isExpressCheckIn = isExpressCheckIn;
        }
        #endregion


        #region Fields 
        bool _isFooterVisible;
        /// <summary>
        /// Public, unlike the other item view models; compared with "Express" and "PickTicket" to
        /// choose the entry action.
        /// </summary>
        public string _pageName;
        private readonly bool _isExpressCheckIn;
        #endregion

        #region Methods
        public string FooterText => ("No Items");
        /// <summary>
        /// The setter raises PropertyChanged only when the value actually changes.
        /// </summary>
        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set
            {
                if (_isFooterVisible == value)
                {
                    return;
                }
                _isFooterVisible = value;
                OnPropertyChanged(nameof(IsFooterVisible));
            }
        }
        public override async Task SetupPage()
        {
            BarcodeCellModel = CodeEditViewCellModel.CreateFromItemDetail(ItemDetailCellType.Barcode,
                Barcode, ItemDetailSection.KitInfo);
            // Indices: Kit 0, Description 1, Category 2, Barcode 3, AssignedTo 4, so the cost row
            // inserted at index 4 goes just before AssignedTo.
            List<BaseCellModel> items = new List<BaseCellModel> {
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Kit,
                    Number, ItemDetailSection.KitInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Description,
                    ModelDescription, ItemDetailSection.KitInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Category,
                    CategoryName, ItemDetailSection.KitInfo),
                BarcodeCellModel,
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.AssignedTo,
                   AssignedToName, ItemDetailSection.KitInfo),
            };

            // ReplacementCost must have a value here, or .Value throws.
            if (await IsReplacementCostForMobile())
            {
                var replacementCostRow = FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ReplacementCost,
                    ReplacementCost.Value.ToString("C", CultureInfo.CreateSpecificCulture("en-US")),
                    ItemDetailSection.KitInfo);
                items.Insert(4, replacementCostRow);
            }

            PagedResultSet<ItemSummaryModel> response = await _toolService.GetKitContent(ItemId, 1, 250);

            // A null response skips everything below, including assigning Sections, so none of the
            // rows built above are shown.
            if (response != null)
            {
                // A null or empty Results list shows the footer; any content hides it and adds one
                // linked cell per item.
                if (response.Results != null && response.Results.Any())
                {
                    IsFooterVisible = false;
                    foreach (ItemSummaryModel item in response.Results)
                    {
                        items.Add(ItemDetailLinkedCellModel.CreateFromKitItem(item));
                    }
                }
                else
                {
                    IsFooterVisible = true;
                }

                // Both lists are cleared before they are refilled so that repeat calls do not
                // duplicate entries; ViewDetails is always the first linked action.
                LinkedActions.Clear();
                Actions.Clear();

                LinkedActions.Add(ItemDetailPageAction.ViewDetails);

                if (!string.IsNullOrEmpty(_pageName) && _pageName == "Express")
                {
                    if (_isExpressCheckIn)
                    {
                        Actions.Add(ItemDetailPageAction.AddToExpressCheckIn);
                    }
                    else
                    {
                        Actions.Add(ItemDetailPageAction.AddToExpressCheckOut);
                    }
                }
                else if (!string.IsNullOrEmpty(_pageName) && _pageName == "PickTicket")
                {
                    Actions.Add(ItemDetailPageAction.AddToPickTicket);
                }
                else if ((UserCanMoveTicket && !WarehouseMenuActive) || (UserCanTransferItems && WarehouseMenuActive))
                {
                    if (UserCanMoveTicket && !WarehouseMenuActive)
                        Actions.Add(ItemDetailPageAction.AddToMove);
                    Actions.Add(ItemDetailPageAction.AddToTransfer);
                    // Only this branch adds an action for the contained items: AddToTransfer joins
                    // ViewDetails for the linked cells.
                    LinkedActions.Add(ItemDetailPageAction.AddToTransfer);
                }

                if (UserCanEditItem)
                {
                    // Kits get EditKit rather than EditItem, and they get no ViewModel or
                    // ViewAttachments action.
                    Actions.Add(ItemDetailPageAction.EditKit);
                }

                Sections = items.ToGroupedCollection();
            }
        }
        #endregion
    }
}
