/*
 * A full-width bar two units high in the secondary background colour, for use as a separator.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class EBoxView : BoxView
    {
        public EBoxView()
        {
            Color = AppInfo.Material.Colour.SecondaryBackground;
            HeightRequest = (double)2;
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
