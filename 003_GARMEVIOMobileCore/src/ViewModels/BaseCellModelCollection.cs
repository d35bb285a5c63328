/*
 * A collection of BaseCellModel cells that passes its string key straight to the base collection.
 */
using GARMEVIO.Mobile.Core.Pages;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class BaseCellModelCollection : CellModelCollection<BaseCellModel>
    {
        public BaseCellModelCollection(string key)
            : base(key)
        {
        }
    }
}
