using Xamarin.Forms;
namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Simple class for standard dividing lines
    /// Dark controls the colour and the opacity of the line
    /// </summary> 
    public class EDividerView : EStackLayout
    {
        public EDividerView(bool dark = false)
        {
            Spacing = 0;
            Padding = (Thickness)5;

            var color = AppInfo.Material.Colour.TextGrey;
            // The light default is TextGrey at 25% opacity. Dark switches to black at 50%.
            var opacity = 0.25;

            if (dark)
            {
                color = Color.Black;
                opacity = 0.5;
            }

            // A 1-unit line inside 5 units of padding on each side makes the divider about 11
            // units tall.
            Children.Add(new BoxView
            {
                Color = color,
                HeightRequest = 1,
                Opacity = opacity
            });

        }
    }
}
