using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Title (left) label of a table view cell row built by ToTableViewCellLayout.
    /// </summary>
    public class TableViewCellTitleLabel : Label
    {
    }
}
