namespace GARMEVIO.Mobile.Core.Services
{
    public partial class ThemeService
    {
        /// <summary>
        /// The brand colours of a theme: Base is the brand colour, the gradient runs from the dark
        /// start to the light end, ForeColor is the text on them.
        /// </summary>
        private partial class ColorPalette
        {
            public Xamarin.Forms.Color Base { get; }
            public Xamarin.Forms.Color GradientStart { get; }
            public Xamarin.Forms.Color GradientEnd { get; }
            public Xamarin.Forms.Color ForeColor { get; }
        }
    }
}
