/*
 * Names the grouped collection type for card cell models, titled by a key.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CardViewCellModelCollection : CellModelCollection<CardViewCellModel>
    {
        public CardViewCellModelCollection(string key) : base(key)
        {
        }
    }
}
