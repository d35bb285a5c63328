/*
 * Picks a checkable cell for CheckableCardViewCellModel items and a deletable cell for
 * DeletableCardViewCellModel items, reusing two templates built when the selector is constructed.
 */
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class ExpressTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _checkInItem;
        private readonly DataTemplate _checkOutItem;

        public ExpressTemplateSelector()
        {
            _checkInItem = new DataTemplate(typeof(CheckableCardViewCell));
            _checkOutItem = new DataTemplate(typeof(DeletableCardViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The match is on the exact type, so a subclass of either model returns null, and a
            // null item fails at GetType before any template is returned.
            if (item.GetType() == typeof(CheckableCardViewCellModel))
            {
                return _checkInItem;
            }
            if (item.GetType() == typeof(DeletableCardViewCellModel))
            {
                return _checkOutItem;
            }

            return null;
        }
    }
}
