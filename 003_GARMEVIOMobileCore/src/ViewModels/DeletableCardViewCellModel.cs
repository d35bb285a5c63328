/*
 * Extends the checkable card with a delete command and a Hash value, and gives factories that
 * build cells from move, transfer and express-ticket items. The DeleteItem command raises OnDelete
 * and leaves the removal to subscribers. All three factories pick the alert text the same way but
 * set different fields. Only the express-ticket version sets check state and expected quantity and
 * sends icon clicks to this class's own static ItemInfoClicked. Only the move version sets
 * ShowIcon.
 */
using System;
using System.Windows.Input;
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class DeletableCardViewCellModel : CheckableCardViewCellModel
    {        
        private ICommand _deleteItem;
        public ICommand DeleteItem
        {
            get { return _deleteItem; }
            protected set
            {
                if (Equals(_deleteItem, value)) return;
                _deleteItem = value;
                RaisePropertyChanged(() => DeleteItem);
            }
        }

        public event EventHandler OnDelete;

        public DeletableCardViewCellModel()
        {
            // Ignores the command parameter; with no OnDelete subscriber a tap does nothing.
            DeleteItem = new Xamarin.Forms.Command((key) =>
            {
                if (OnDelete == null) { return; }
                OnDelete(this, null);
            });
        }

        /// <summary>
        /// The badge shows for a quantity above 1 or for material and quantity item types. Detail
        /// here is formatted directly, without the comma helpers the other factories use.
        /// </summary>
        public static DeletableCardViewCellModel Create(SqlMoveItem source)
        {
            // Retired is checked after kit membership, so a retired kit item gets the reinstate
            // message.
            var alert = "";
            if (!string.IsNullOrEmpty(source.KitNumber))
            {
                alert = "Will be removed from the parent kit";
            }
            if (source.Retired)
            {
                alert = "This item will be reinstated";
            }
            var cell = new DeletableCardViewCellModel
            {
                Title = source.Name,
                ShowBadge = source.Quantity > 1 || source.Type == ItemType.MaterialItem || source.Type == ItemType.QuantityItem,
                QuantityValue = source.Quantity,
                Type = source.Type,
                Id = source.ToolId,
                Detail = $"{source.ModelDescription}, Item #{source.ItemNumber}",
                Alert = alert,
                ImageUrl = source.ImageUrl,
                ImageOpacity = 1,
                ShowIcon = true,
                Hash = source.Hash
            };
            return cell;
        }

        /// <summary>
        /// Sets the same fields as the move version except ShowIcon. No click handler is attached,
        /// so these cells raise no ItemInfoClicked.
        /// </summary>
        public static DeletableCardViewCellModel Create(SqlTransferItem source)
        {
            var alert = "";
            if (!string.IsNullOrEmpty(source.KitNumber))
            {
                alert = "Will be removed from the parent kit";
            }
            if (source.Retired)
            {
                alert = "This item will be reinstated";
            }
            var cell = new DeletableCardViewCellModel
            {
                Title = source.Name,
                ShowBadge = source.Quantity > 1 || source.Type == ItemType.MaterialItem || source.Type == ItemType.QuantityItem,
                QuantityValue = source.Quantity,
                Type = source.Type,
                Id = source.ToolId,
                Detail = ExtensionHelpers.TrimStartPrefixComma($"{source.ModelDescription}" + ExtensionHelpers.PrefixComma(source.ItemNumber) + 
                         (string.IsNullOrEmpty(source.ItemNumber) ? "" : $"Item #{source.ItemNumber}")),
                Alert = alert,
                ImageUrl = source.ImageUrl,
                ImageOpacity = 1,
                Hash = source.Hash
            };
            return cell;
        }

        public delegate void DeleteHandler(object sender, bool result);

        

        public static DeletableCardViewCellModel Create(SqlExpressTicketItem source)
        {
            var alert = "";
            if (!string.IsNullOrEmpty(source.KitNumber))
            {
                alert = "Will be removed from the parent kit";
            }
            if (source.Retired)
            {
                alert = "This item will be reinstated";
            }
            // Only Title and QuantityValue go through the initializer and the rest is assigned
            // after it. Checked starts true only when the item is both selected and marked to
            // transfer, and HasQuantityField stays false.
            var cell = new DeletableCardViewCellModel
            {
                Title = source.Name,
                QuantityValue = source.Quantity
            };
            cell.ShowBadge = source.Quantity > 1 || source.Type == ItemType.MaterialItem || source.Type == ItemType.QuantityItem;
            cell.Type = source.Type;
            cell.Id = source.ToolId;
            cell.Detail = ExtensionHelpers.TrimStartPrefixComma($"{source.ModelDescription}" + ExtensionHelpers.PrefixComma(source.ItemNumber) +
                          (string.IsNullOrEmpty(source.ItemNumber) ? "" : $"Item #{source.ItemNumber}"));
            cell.Alert = alert;
            cell.Hash = source.Hash;
            cell.ImageUrl = source.ImageUrl;
            cell.ImageOpacity = 1;
            cell.HasIcon = true;
            cell.Checked = source.ShouldTransfer && source.IsSelected;
            cell.QuantityText = "In: ";
            cell.ShowExpected = false;
            cell.ExpectedQuantity = source.Expected;
            // Raises this class's ItemInfoClicked, which hides the base event of the same name, so
            // subscribers to CheckableCardViewCellModel.ItemInfoClicked don't get these clicks.
            // The args are a new cell with only Id, Value, Type and QuantityValue.
            cell.OnClicked += (s, e) =>
            {
                var item = (DeletableCardViewCellModel)s;
                ItemInfoClicked?.Invoke(s, 
                    new DeletableCardViewCellModel {Id = item.Id, Value = item.Value, Type = item.Type, QuantityValue = item.QuantityValue});
            };
            return cell;
        }

        /// <summary>
        /// Static: one subscription hears info clicks from every cell built by
        /// Create(SqlExpressTicketItem).
        /// </summary>
        public static event EventHandler<DeletableCardViewCellModel> ItemInfoClicked;

        private string _hash;
        /// <summary>
        /// The setter is protected, so outside code can read Hash but only this class and
        /// subclasses can assign it. Ordinal comparison avoids repeat notifications.
        /// </summary>
        public string Hash
        {
            get { return _hash; }
            protected set
            {
                if (string.Equals(_hash, value, StringComparison.Ordinal)) return;
                _hash = value;
                RaisePropertyChanged(() => Hash);
            }
        }
    }
}
