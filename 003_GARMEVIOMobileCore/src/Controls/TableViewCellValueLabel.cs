using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Value (right) label of a table view cell row built by ToTableViewCellLayout.
    /// </summary>
    public class TableViewCellValueLabel : Label
    {
    }
}
