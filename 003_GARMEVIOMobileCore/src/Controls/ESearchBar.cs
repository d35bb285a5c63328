using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The search bar of the listing pages.
    /// </summary>
    public class ESearchBar : SearchBar
    {
    }
}
