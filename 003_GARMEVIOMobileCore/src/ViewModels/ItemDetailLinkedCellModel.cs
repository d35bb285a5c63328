/*
 * Builds the linked cards of an item detail page from two data models. Each factory sets GroupedBy
 * to its section's enum text, so the card lands under that section heading.
 */
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A card on an item's detail page that links to another record: an assignment of the item or
    /// an item in a kit (CardViewCell).
    /// </summary>
    public class ItemDetailLinkedCellModel : CardViewCellModel
    {
        /// <summary>
        /// In an assignment card, Id is the assigned item's ItemId, the title is the assignee and
        /// the detail is the location. The quantity badge is always shown.
        /// </summary>
        public static ItemDetailLinkedCellModel CreateFromAssignment(AssignmentModel assignment)
        {
            return new ItemDetailLinkedCellModel
            {
                Id = assignment.ItemId,
                Title = assignment.AssignedToName,
                Detail = assignment.Location,
                ImageUrl = assignment.Image,
                QuantityValue = assignment.Quantity,
                ShowBadge = true,
                IsStockpoint = assignment.IsStockpoint,
                GroupedBy = ItemDetailSection.AssignmentInfo.ToEnumText()
            };
        }

        /// <summary>
        /// Value keeps the raw item type name, while Type holds its parsed ItemType. No badge is
        /// set, so kit cards show none.
        /// </summary>
        public static ItemDetailLinkedCellModel CreateFromKitItem(ItemSummaryModel item)
        {
            return new ItemDetailLinkedCellModel
            {
                Id = item.Id,
                Title = item.ModelDescription,
                Detail = item.ModelInfo,
                Value = item.ItemTypeName,
                Type = item.ItemTypeName.ToItemType(),
                ImageUrl = item.Image,
                DefaultNoImage = item.DefaultNoImage,
                IsTransferable = item.IsTransferable,
                GroupedBy = ItemDetailSection.KitContent.ToEnumText()
            };
        }
    }
}
