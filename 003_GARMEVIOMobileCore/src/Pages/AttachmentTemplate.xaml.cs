/*
 * A reusable view with a compiled XAML layout that exposes two bindable colors, FontColor and
 * SecondaryFontColor, both defaulting to black and binding one way from source to view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentTemplate : ContentView
    {
		public AttachmentTemplate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Black applies until a binding or caller supplies another color.
		/// </summary>
		public static readonly BindableProperty FontColorProperty =
			BindableProperty.Create(nameof(FontColor), typeof(Color), typeof(AttachmentTemplate), Color.Black, BindingMode.OneWay);

		public Color FontColor
		{
			get { return (Color)GetValue(FontColorProperty); }
			set
			{
				// An equal value returns early, so neither SetValue nor the change notification
				// runs.
				if (FontColor == value)
					return;

				SetValue(FontColorProperty, value);
				OnPropertyChanged();
			}
		}

		public static readonly BindableProperty SecondaryFontColorProperty =
			BindableProperty.Create(nameof(SecondaryFontColor), typeof(Color), typeof(AttachmentTemplate), Color.Black, BindingMode.OneWay);

		public Color SecondaryFontColor
		{
			get { return (Color)GetValue(SecondaryFontColorProperty); }
			set
			{
				if (SecondaryFontColor == value)
					return;

				SetValue(SecondaryFontColorProperty, value);
				// The caller member name makes this notify for SecondaryFontColor.
				OnPropertyChanged();
			}
		}
	}
}
