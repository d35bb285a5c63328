/*
 * Maps CardViewCellModel items to CardViewCell and DeletableCardViewCellModel items to
 * DeletableCardViewCell, with both templates created once and reused for every item.
 */
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class RequestTicketTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _cardViewCellTemplate;
        private readonly DataTemplate _deletableCardViewCellTemplate;
        public RequestTicketTemplateSelector()
        {
            _cardViewCellTemplate = new DataTemplate(typeof(CardViewCell));
            _deletableCardViewCellTemplate = new DataTemplate(typeof(DeletableCardViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Compares exact runtime types, so a subclass of either model falls through to null.
            // The item must not be null, because GetType is called on it first.
            if (item.GetType() == typeof(CardViewCellModel))
            {
                return _cardViewCellTemplate;
            }
            if (item.GetType() == typeof(DeletableCardViewCellModel))
            {
                return _deletableCardViewCellTemplate;
            }

            return null;
        }
    }
}
