/*
 * Picks the cell layout for each form row by the runtime type of its view model. A barcode edit
 * model gets a code edit cell, a form row model gets a data cell and a linked item model gets a
 * card cell. The three templates are built once and reused for every item.
 */
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    class RowItemTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _barcodeItemTemplate;
        private readonly DataTemplate _rowItemTemplate;
        private readonly DataTemplate _linkedItemTemplate;

        public RowItemTemplateSelector()
        {
            _barcodeItemTemplate = new DataTemplate(typeof(GARMEVIO.Mobile.Core.Cells.CodeEditViewCell));
            _rowItemTemplate = new DataTemplate(typeof(GARMEVIO.Mobile.Core.Cells.DataViewCell));
            _linkedItemTemplate = new DataTemplate(typeof(GARMEVIO.Mobile.Core.Cells.CardViewCell));
        }

        /// <summary>
        /// Checks run top to bottom and the first match wins. Because `is` also matches subclasses,
        /// order matters if these model types inherit from one another. Any other item gets null.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is CodeEditViewCellModel)
                return _barcodeItemTemplate;

            if (item is FormRowViewCellModel)
                return _rowItemTemplate;

            if (item is ItemDetailLinkedCellModel)
                return _linkedItemTemplate;

            return null;
        }
    }
}
