/*
 * A reusable view for service request list items that exposes two bindable text colors, a main one
 * and a secondary one, each defaulting to black; its layout comes from the compiled XAML loaded in
 * the constructor.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.BrowseServiceRequest.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SRListTemplate : ContentView
    {
        #region Bindable Properties
        /// <summary>
        /// Defaults to black and uses two-way binding, so a binding on this property can also push
        /// a changed value back to its source.
        /// </summary>
        public static readonly BindableProperty FontColorProperty = BindableProperty.Create(
          nameof(FontColor),
          typeof(Color),
          typeof(POSummaryTemplate),
          Color.Black, BindingMode.TwoWay);
        public Color FontColor
        {
            get => (Color)GetValue(FontColorProperty);
            set
            {
                // Returning early on an unchanged color skips both the store and the extra change
                // notification below.
                if (FontColor == value)
                {
                    return;
                }

                SetValue(FontColorProperty, value);
                OnPropertyChanged(nameof(FontColor));
            }
        }
        /// <summary>
        /// Set up like FontColorProperty, but for secondary text.
        /// </summary>
        public static readonly BindableProperty SecondaryFontColorProperty = BindableProperty.Create(
          nameof(SecondaryFontColor),
          typeof(Color),
          typeof(POSummaryTemplate),
          Color.Black, BindingMode.TwoWay);
        public Color SecondaryFontColor
        {
            get => (Color)GetValue(SecondaryFontColorProperty);
            set
            {
                if (SecondaryFontColor == value)
                {
                    return;
                }

                SetValue(SecondaryFontColorProperty, value);
                OnPropertyChanged(nameof(SecondaryFontColor));
            }
        }

        #endregion
        public SRListTemplate()
        {
            // Builds the view from its compiled XAML; elements declared there exist only after
            // this call.
            InitializeComponent();
        }
    }
}
