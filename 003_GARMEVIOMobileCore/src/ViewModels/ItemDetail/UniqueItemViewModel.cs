/*
 * Detail view model for unique (serialized) items. SetupPage runs synchronously: it builds model,
 * item and assignment rows from inherited properties and adds optional replacement-cost and
 * responsible-party rows. It then sets Sections and rebuilds the action list. The replacement-cost
 * decision blocks on the asynchronous base check through GetReplacementCostDislay, then reads the
 * inherited _isDisplayReplacementCost field. The method returns an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    public class UniqueItemViewModel : ItemDetailViewModel
    {
        private readonly string _pageName;
        private readonly bool _isExpressCheckIn;

        #region Constructor 
        /// <summary>
        /// pageName defaults to "", which selects the move/transfer action rules; the item type is
        /// fixed at UniqueItem.
        /// </summary>
        public UniqueItemViewModel(Guid id, string pageName = "", bool isExpressCheckIn = false) : base(id, ItemType.UniqueItem)
        {
            _pageName = pageName;
            _isExpressCheckIn = isExpressCheckIn;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Not async: every step below runs on the caller's thread before the method returns.
        /// </summary>
        public override Task SetupPage()
        {
            // Barcode and RFID cells are kept in properties and also placed in the row list, both
            // under ItemInfo.
            BarcodeCellModel = CodeEditViewCellModel.CreateFromItemDetail(ItemDetailCellType.Barcode,
                Barcode, ItemDetailSection.ItemInfo);
            RfidCellModel = CodeEditViewCellModel.CreateFromItemDetail(ItemDetailCellType.Rfid,
                Rfid, ItemDetailSection.ItemInfo);
            // Order matters: Manufacturer, Model, Category and Tracking take indices 0 to 3, so
            // the cost row inserted at index 4 lands before ItemNo.
            List<BaseCellModel> items = new List<BaseCellModel> {
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Manufacturer,
                    ManufacturerName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Model,
                    ModelName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Category,
                    CategoryName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Tracking,
                    Tracking.ToEnumText(), ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ItemNo,
                    Number, ItemDetailSection.ItemInfo),
                BarcodeCellModel,
                RfidCellModel,
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Serial,
                    SerialNumber, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Owner,
                    OwnerName, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Manager,
                    ManagerName, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Department,
                    Department, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Kit,
                    KitNumber, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Status,
                    Status, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.MeterLevel,
                    MeterLevel, ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Retired,
                    Retired.ToYesNo(), ItemDetailSection.ItemInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.AssignedTo,
                    AssignedToName, ItemDetailSection.AssignmentInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Bin,
                    Bin, ItemDetailSection.AssignmentInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ReturnDate,
                    ReturnDate.ToNiceDate(), ItemDetailSection.AssignmentInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.PersonalIssue,
                    PersonalIssue.ToYesNo(), ItemDetailSection.AssignmentInfo)
            };
            // Blocks until the base check finishes, so the field read on the next line is taken
            // only after that check has run.
            GetReplacementCostDislay();
            // When this flag is set, ReplacementCost must have a value, since .Value on an empty
            // nullable throws.
            if (_isDisplayReplacementCost)
            {
                var replacementCostRow = FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ReplacementCost,
                    ReplacementCost.Value.ToString("C", CultureInfo.CreateSpecificCulture("en-US")),
                    ItemDetailSection.ModelInfo);
                // The cost row is tagged ModelInfo even though it sits between rows from several
                // sections.
                items.Insert(4, replacementCostRow);

            }
            // Stock points get no ResponsibleParty row; for other items it is appended last, under
            // AssignmentInfo.
            if (!IsStockPoint)
            {
                items.Add(FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ResponsibleParty,
                    ResponsiblePartyName, ItemDetailSection.AssignmentInfo));
            }
            // Unlike the other item types, Sections is assigned before the actions are rebuilt.
            Sections = items.ToGroupedCollection();
            Actions.Clear();

            // ChangeStatus and UpdateMeter are offered only to users who have the permission but
            // cannot edit the item; a user who can edit gets EditItem instead.
            if (UserCanChangeStatus && !UserCanEditItem)
            {
                Actions.Add(ItemDetailPageAction.ChangeStatus);
            }
            if (UserCanUpdateMeterLevel && !UserCanEditItem)
            {
                Actions.Add(ItemDetailPageAction.UpdateMeter);
            }

            // Express gives check-in or check-out, PickTicket gives pick ticket, and otherwise the
            // move/transfer permission rule applies, the same rule as the quantity items.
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

            // ViewAttachments is added on every run, after all conditional actions.
            Actions.Add(ItemDetailPageAction.ViewAttachments);
            // A completed Task<bool> stands in for the plain Task the override must return; the
            // false value is never read.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Runs IsReplacementCostForMobile on a thread-pool task and waits for it, blocking the
        /// calling thread. A failure inside surfaces from Wait wrapped in an AggregateException.
        /// </summary>
        public void GetReplacementCostDislay()
        {
            Task.Run(async () =>
            {
                await IsReplacementCostForMobile();
            }).Wait();
        }
        #endregion
    }
}
