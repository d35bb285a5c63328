/*
 * Chooses between a card cell and an expanded card cell for items in a verify list, based on the
 * item's view model type.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class VerifyItemTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _uniqueItem;
        private readonly DataTemplate _quantityItem;

        public VerifyItemTemplateSelector()
        {
            _uniqueItem = new DataTemplate(typeof(GARMEVIO.Mobile.Core.Cells.CardViewCell));
            _quantityItem = new DataTemplate(typeof(GARMEVIO.Mobile.Core.Cells.ExpandedCardViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An exact type comparison, so subclasses of CardViewCellModel skip this branch. The
            // item must not be null, because GetType is called on it.
            if (item.GetType() == typeof(CardViewCellModel))
                return _uniqueItem;

            // Unlike the previous check, `is` also accepts subclasses of
            // ExpandedCardViewCellModel.
            if (item is ExpandedCardViewCellModel)
                return _quantityItem;

            return null;
        }
    }
}
