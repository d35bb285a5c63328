/*
 * Chooses the cell a list shows for each item by testing the item's model class, and returns one
 * of six templates built once in the constructor. Exact type checks come first and `is` checks
 * follow, so the order of the tests decides which template a subclassed model receives.
 */
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Cells.Model;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class CellTypeTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _cardViewCellTemplate;
        private readonly DataTemplate _requestCardViewCell;
        private readonly DataTemplate _pickCardViewCell;
        private readonly DataTemplate _checkableItemViewCell;
        private readonly DataTemplate _pickInformationViewCell;
        private readonly DataTemplate _returnCardViewCell;
        /// <summary>
        /// Each template wraps a cell type, not a cell instance, so the same six templates serve
        /// every call.
        /// </summary>
        public CellTypeTemplateSelector()
        {
            _cardViewCellTemplate = new DataTemplate(typeof(CardViewCell));
            _requestCardViewCell = new DataTemplate(typeof(RequestCardViewCell));
            _pickCardViewCell = new DataTemplate(typeof(ExpandedCardViewCell));
            _checkableItemViewCell = new DataTemplate(typeof(CheckableCardViewCell));
            _pickInformationViewCell = new DataTemplate(typeof(PickTicketInformationCell));
            _returnCardViewCell = new DataTemplate(typeof(ReturnCardViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item must not be null, because GetType is called on it before any test. This
            // comparison is exact, so a subclass of this model does not match here and falls
            // through to the later tests.
            if (item.GetType() == typeof(RequestCardViewCellModel))
            {
                return _requestCardViewCell;
            }
            if (item.GetType() == typeof(ReturnCardViewCellModel))
            {
                return _returnCardViewCell;
            }
            if (item.GetType() == typeof(ExpandedCardViewCellModel))
            {
                return _pickCardViewCell;
            }
            // These `is` tests also match subclasses. CardViewCellModel is tested last, so any
            // model that also derives from it gets the more specific template above.
            if (item is CheckableCardViewCellModel)
            {
                return _checkableItemViewCell;
            }
            if (item is PickTicketInformationCellModel)
            {
                return _pickInformationViewCell;
            }
            if (item is CardViewCellModel)
            {
                return _cardViewCellTemplate;
            }

            // Reached for any item that matches none of the model types above.
            return null;
        }
    }
}
