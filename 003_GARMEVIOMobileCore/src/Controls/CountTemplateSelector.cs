/*
 * Picks CardViewCell or ExpandedCardViewCell for an item by its exact model class, using two
 * templates built once in the constructor.
 */
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class CountTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _uniqueItem;
        private readonly DataTemplate _quantityItem;
        public CountTemplateSelector()
        {
            _uniqueItem = new DataTemplate(typeof(CardViewCell));
            _quantityItem = new DataTemplate(typeof(ExpandedCardViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Only the exact classes match, so a subclass of either model gets null. The item must
            // not be null, because GetType is called on it.
            if (item.GetType() ==  typeof(CardViewCellModel))
            {
                return _uniqueItem;
            }
            if (item.GetType() == typeof(ExpandedCardViewCellModel))
            {
                return _quantityItem;
            }

            return null;
        }
    }
}
