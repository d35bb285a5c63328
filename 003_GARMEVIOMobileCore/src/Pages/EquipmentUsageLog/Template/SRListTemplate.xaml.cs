/*
 * A Xamarin.Forms view whose XAML layout is built in the constructor and which exposes two
 * bindable colours for primary and secondary text, each defaulting to black.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.EquipmentUsageLog.Template
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SRListTemplate : ContentView
	{
		public static readonly BindableProperty FontColorProperty =
            BindableProperty.Create(nameof(FontColor), typeof(Color),typeof(POSummaryTemplate),Color.Black);

		public Color FontColor
		{
			get { return (Color)GetValue(FontColorProperty); }
			set
			{
				// Assigning the current colour again returns early, so nothing is stored and no
				// change notification is raised.
				if (FontColor == value)
				{
					return;
				}
				SetValue(FontColorProperty, value);
				OnPropertyChanged();
			}
		}

		public static readonly BindableProperty SecondaryFontColorProperty =
            BindableProperty.Create(nameof(SecondaryFontColor), typeof(Color),typeof(POSummaryTemplate),Color.Black);

		public Color SecondaryFontColor
		{
			get { return (Color)GetValue(SecondaryFontColorProperty); }
			set
			{
				// As with FontColor, an equal value is ignored.
				if (SecondaryFontColor == value)
				{
					return;
				}
				SetValue(SecondaryFontColorProperty, value);
				OnPropertyChanged();
			}
		}

		public SRListTemplate()
		{
			// Builds the child elements declared in the paired XAML.
			InitializeComponent();
		}
	}
}
