using System.Threading.Tasks;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The app's StackLayout; pages and composite controls build on it.
    /// </summary>
    public class EStackLayout : StackLayout
    {
        /// <summary>
        /// Animates Opacity to opacity over length milliseconds (tap feedback of the layouts).
        /// </summary>
        public Task<bool> FadeTo(double opacity, uint length = 250, Easing easing = null)
        {
            return ViewExtensions.FadeTo(this, opacity, length, easing);
        }
    }
}
