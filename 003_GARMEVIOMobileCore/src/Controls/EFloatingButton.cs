using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Floating action button: a round frame showing the image ImageName; a tap calls Clicked.
    /// </summary>
    public class EFloatingButton : Frame
    {
        public static readonly BindableProperty ImageNameProperty =
            BindableProperty.Create(nameof(ImageName), typeof(string), typeof(EFloatingButton), null,
                propertyChanged: (b, o, n) => ((EFloatingButton)b)._image.Source = (string)n);

        readonly Image _image;

        /// <summary>
        /// Called on a tap; assigned (Clicked = handler) or added to (Clicked += handler).
        /// </summary>
        public EventHandler Clicked { get; set; }

        public EFloatingButton()
        {
            _image = new Image { Aspect = Aspect.AspectFit };
            Content = _image;
            Padding = 0;
            HasShadow = false;
            BackgroundColor = Color.Transparent;

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => Clicked?.Invoke(this, EventArgs.Empty);
            GestureRecognizers.Add(tap);
        }

        public string ImageName
        {
            get => (string)GetValue(ImageNameProperty);
            set => SetValue(ImageNameProperty, value);
        }
    }
}
