/*
 * Update body carrying only a new picked quantity.
 */
namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickedItemUpdateDto
    {
        public int PickedQty { get; set; }
    }
}
