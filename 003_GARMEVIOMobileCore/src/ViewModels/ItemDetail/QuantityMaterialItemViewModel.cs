/*
 * Detail view model for material items. Unlike its parent, it loads the full tool record by id and
 * builds every row from that record rather than from inherited properties. It sets title, image,
 * barcode and hash from the same record, then applies the parent's action rules, except that no
 * ViewAttachments action is added. When the tool lookup returns null the method ends early,
 * leaving rows and actions unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    public class QuantityMaterialItemViewModel : QuantityItemViewModel
    {
        /// <summary>
        /// Stored again here because the parent's copies are private and cannot be read from this
        /// class.
        /// </summary>
        private readonly string _pageName;
        private readonly bool _isExpressCheckIn;

        #region Constructor 
        /// <summary>
        /// Fixes the item type at MaterialItem; pageName defaults to "" so the move/transfer rules
        /// apply unless a caller names a page.
        /// </summary>
        public QuantityMaterialItemViewModel(Guid id, string pageName = "", bool isExpressCheckIn = false) : base(id, pageName, isExpressCheckIn, ItemType.MaterialItem)
        {
            _pageName = pageName;
            _isExpressCheckIn = isExpressCheckIn;
        }
        #endregion

        #region Methods
        public override async Task SetupPage()
        {
            var tool = await _toolService.GetToolById(ItemId, ItemType.MaterialItem);

            // A null tool skips everything below, so Sections and Actions keep whatever values
            // they had before.
            if (tool != null)
            {
                ItemTitle = tool.ModelDescription;
                ImageUrl = tool.Image;
                // InvKeyHash is copied from the tool record along with the title and image.
                InvKeyHash = tool.InvKeyHash;
                BarcodeCellModel = CodeEditViewCellModel.CreateFromItemDetail(ItemDetailCellType.Barcode,
                    tool.Barcode, ItemDetailSection.ModelInfo);
                List<BaseCellModel> items = new List<BaseCellModel> {
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Manufacturer,
                        tool.ManufacturerName, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Model,
                        tool.ModelName, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Category,
                        tool.CategoryName, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Tracking,
                        tool.ItemTracking.ToEnumText(), ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Class,
                        tool.Class, ItemDetailSection.ModelInfo),
                    FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ItemNo,
                        tool.Number, ItemDetailSection.ModelInfo),
                    BarcodeCellModel
                };

                // tool.ReplacementCost must have a value when the cost is shown, or .Value throws.
                if (await IsReplacementCostForMobile())
                {
                    var replacementCostRow = FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ReplacementCost,
                        tool.ReplacementCost.Value.ToString("C", CultureInfo.CreateSpecificCulture("en-US")),
                        ItemDetailSection.ModelInfo);
                    // Index 4 again falls right after the Tracking row, as in the parent's layout.
                    items.Insert(4, replacementCostRow);
                }

                // Uses the item type from the loaded record rather than the constructor's type,
                // with the same 250-row first page.
                var assignments = await _toolService.GetAssignments(ItemId, tool.ItemType, 1, 250, false);
                if(assignments != null)
                {
                    foreach (AssignmentModel assignment in assignments.Results)
                    {
                        items.Add(ItemDetailLinkedCellModel.CreateFromAssignment(assignment));
                    }                    
                }               
                // Actions are rebuilt only after the tool has loaded, which also keeps repeat
                // calls from duplicating entries.
                Actions.Clear();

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
                }

                if (UserCanEditItem)
                {
                    Actions.Add(ItemDetailPageAction.EditItem);
                }

                if (NavFromModelDetails == false && _appSettings.SelectedMenu == MenuType.Warehouse)
                {
                    Actions.Add(ItemDetailPageAction.ViewModel);
                }

                // Assigned last, so a failed lookup or an exception above leaves Sections
                // unchanged.
                Sections = items.ToGroupedCollection();
            }
        }
        #endregion
    }
}
