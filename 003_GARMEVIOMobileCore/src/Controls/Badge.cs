/*
 * Draws a pill-shaped label whose background is BoxColor; the text reaches the inner label only
 * through the change callback of TextProperty.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// A small rounded box with a centred text, size units high.
    /// </summary>
    public class Badge : Frame
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(Badge), null,
                propertyChanged: (b, o, n) => ((Badge)b)._label.Text = (string)n);

        readonly Label _label;

        public Badge(double size, double fontSize)
        {
            _label = new Label
            {
                FontSize = fontSize,
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            Content = _label;
            HeightRequest = size;
            MinimumWidthRequest = size;
            // A corner radius of half the height makes the ends round, and with
            // MinimumWidthRequest equal to size a short text gives a circle. For size 20 the
            // radius is 10 and the side padding is 5.
            CornerRadius = (float)(size / 2);
            Padding = new Thickness(size / 4, 0);
            HasShadow = false;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color BoxColor
        {
            get => BackgroundColor;
            set => BackgroundColor = value;
        }
    }
}
