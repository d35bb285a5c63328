/*
 * Seven section names; None comes last, so default(ItemDetailSection) is ModelInfo, not None.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public enum ItemDetailSection { ModelInfo, ItemInfo, AssignmentInfo, KitContent, StockAndAssignment, KitInfo, None }
}
