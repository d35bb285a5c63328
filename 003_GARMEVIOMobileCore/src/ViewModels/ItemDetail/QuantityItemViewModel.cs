/*
 * Item-detail view model for quantity-tracked items. SetupPage turns item properties inherited
 * from ItemDetailViewModel and the item's assignments from ToolService into display rows, then
 * rebuilds the list of page actions from the page name and the user's permissions. The internal
 * helpers read or change the "from" side of the current transfer ticket or move ticket.
 * TransferService and MoveService hold those tickets, and a boolean isTransfer chooses between
 * them. All three services come from the XLabs Resolver when the object is constructed.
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
using Xamarin.CommunityToolkit.UI.Views.Options;
using XLabs.Ioc;
using XLabs.Platform.Device;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    public class QuantityItemViewModel : ItemDetailViewModel
    {
        private readonly ToolService _toolService;
        private readonly TransferService _transferService;
        private readonly MoveService _moveService;
        /// <summary>
        /// Compared with "Express" and "PickTicket" in SetupPage to choose the entry action; any
        /// other value, including null or empty, falls through to the move/transfer rules.
        /// </summary>
        private readonly string _pageName;
        /// <summary>
        /// Only read when _pageName is "Express": true offers check-in, false offers check-out.
        /// </summary>
        private readonly bool _isExpressCheckIn;
        #region Constructor 
        /// <summary>
        /// itemType defaults to QuantityItem so subclasses can pass their own type, as
        /// QuantityMaterialItemViewModel does with MaterialItem; Resolver must have the three
        /// services registered before this runs.
        /// </summary>
        public QuantityItemViewModel(Guid id, string pageName, bool isExpressCheckIn = false, ItemType itemType = ItemType.QuantityItem) : base(id, itemType)
        {
            _toolService = Resolver.Resolve<ToolService>();
            _transferService = Resolver.Resolve<TransferService>();
            _moveService = Resolver.Resolve<MoveService>();
            _pageName = pageName;
            _isExpressCheckIn = isExpressCheckIn;
        }
        #endregion

        #region Methods
        public override async Task SetupPage()
        {
            // Kept in BarcodeCellModel as well as in the row list, so the same cell object can be
            // reached after setup.
            BarcodeCellModel = CodeEditViewCellModel.CreateFromItemDetail(ItemDetailCellType.Barcode,
                Barcode, ItemDetailSection.ModelInfo);
            // The order here matters: the replacement-cost insert below relies on Tracking being
            // at index 3.
            List<BaseCellModel> items = new List<BaseCellModel> {
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Manufacturer,
                    ManufacturerName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Model,
                    ModelName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Category,
                    CategoryName, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Tracking,
                    Tracking.ToEnumText(), ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.Class,
                    Class, ItemDetailSection.ModelInfo),
                FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ItemNo,
                    Number, ItemDetailSection.ModelInfo),
                BarcodeCellModel
            };

            // When the replacement cost is shown, ReplacementCost must hold a value, because
            // .Value on an empty nullable throws InvalidOperationException.
            if (await IsReplacementCostForMobile())
            {
                var replacementCostRow = FormRowViewCellModel.CreateFromItemDetail(ItemDetailCellType.ReplacementCost,
                ReplacementCost.Value.ToString("C", CultureInfo.CreateSpecificCulture("en-US")),
                    ItemDetailSection.ModelInfo);
                // Index 4 places the cost after Manufacturer, Model, Category and Tracking and
                // before Class. The "C" format with en-US turns 1234.5 into "$1,234.50" whatever
                // the device culture is.
                items.Insert(4, replacementCostRow);
            }

            // Asks for page 1 with up to 250 assignments and passes false as the last flag, where
            // GetDistinctAssignments passes true; assignments beyond 250 get no row.
            var assignments = await _toolService.GetAssignments(ItemId, ItemType, 1, 250, false);
            // A null result leaves only the model-info rows.
            if (assignments != null)
            {
                items.AddRange(assignments.Results.Select(x =>
                    ItemDetailLinkedCellModel.CreateFromAssignment(x)
                ));
            }

            // Cleared first so that running SetupPage again does not add the same actions twice.
            Actions.Clear();

            // Only one entry branch applies: Express, then PickTicket, then move/transfer. For
            // example, UserCanMoveTicket true with WarehouseMenuActive false adds both AddToMove
            // and AddToTransfer. UserCanTransferItems true with the warehouse menu active adds
            // only AddToTransfer.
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
            // ViewModel is offered only in the warehouse menu and only when the page was not
            // opened from model details.
            if (NavFromModelDetails == false && _appSettings.SelectedMenu == MenuType.Warehouse)
            {
                Actions.Add(ItemDetailPageAction.ViewModel);
            }
            Actions.Add(ItemDetailPageAction.ViewAttachments);

            // Sections is assigned once, after every row, including the optional cost row and the
            // assignment rows, is in place.
            Sections = items.ToGroupedCollection();
        }

        /// <summary>
        /// Returns true only when the owner options come back as a List&lt;OwnerOptionsModel&gt;
        /// with at least two entries. A null result fails the type test, so Count() is never
        /// evaluated and the result is false.
        /// </summary>
        internal async Task<bool> HasMultipleOwners(System.Guid assignedToId)
        {
            var owners = await _toolService.GetOwnerOptions(assignedToId, ItemId);
            return owners is List<OwnerOptionsModel> && owners.Count() > 1;
        }

        /// <summary>
        /// Same query as the one in SetupPage, with the same 250-row limit, but with the final flag
        /// set to true.
        /// </summary>
        internal async Task<PagedResultSet<AssignmentModel>> GetDistinctAssignments()
        {
            return await _toolService.GetAssignments(ItemId, ItemType, 1, 250, true);
        }
        /// <summary>
        /// A FromId of Guid.Empty means no "from" location has been chosen, and it is returned as
        /// null; any other id is returned as it is.
        /// </summary>
        internal Guid? GetTransferFromId()
        {
            SqlTransferTicket ticket = _transferService.GetTransferTicket();
            if (ticket.FromId == Guid.Empty)
            {
                return null;
            }
            return ticket.FromId;
        }

        internal string GetTransferFromName()
        {
            return _transferService.GetTransferTicket().FromName;
        }

        /// <summary>
        /// Same rule as GetTransferFromId, applied to the move ticket.
        /// </summary>
        internal Guid? GetMoveFromId()
        {
            SqlMoveTicket ticket = _moveService.GetMoveTicket();
            if (ticket.FromId == Guid.Empty)
            {
                return null;
            }
            return ticket.FromId;
        }

        internal string GetMoveFromName()
        {
            return _moveService.GetMoveTicket().FromName;
        }

        /// <summary>
        /// isTransfer true reads the transfer ticket, false reads the move ticket; GetFromName and
        /// SetHasExplicitFrom choose between the tickets the same way.
        /// </summary>
        internal bool GetHasExplicitFrom(bool isTransfer)
        {
            if (isTransfer)
            {
                return _transferService.GetTransferTicket().HasExplicitFrom;
            }
            return _moveService.GetMoveTicket().HasExplicitFrom;
        }

        internal string GetFromName(bool isTransfer)
        {
            if (isTransfer)
            {
                return GetTransferFromName();
            }
            return GetMoveFromName();
        }

        internal void SetHasExplicitFrom(bool isTransfer, bool hasExplicitFrom)
        {
            if (isTransfer)
            {
                _transferService.UpdateTransferHasExplicitFrom(hasExplicitFrom);
            }
            else
            {
                _moveService.UpdateMoveHasExplicitFrom(hasExplicitFrom);
            }
        }
        #endregion
    }
}
