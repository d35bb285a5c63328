/*
 * Builds a tappable row control with a bold caption beside a placeholder and a detail text, an
 * image button at the end, a separator line above and a selector line below. Every child view uses
 * the control itself as its BindingContext and binds by CLR property name to the bindable
 * properties declared here. Setting a property such as DetailText therefore updates the matching
 * child with no further code. The constructor builds the whole view tree once. After that, only
 * property values and the Clicked event change what the user sees or what callers receive.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Controls
{
	public class MultipleLabelScannerLayout : EStackLayout
	{
		#region Properties :: Public

		/// <summary>
		/// Registered under the name ImageSource. The ImageSource CLR property reads and writes it,
		/// and the image button binds to that CLR name, not to the field name.
		/// </summary>
		public static readonly BindableProperty ClickableImageSource = BindableProperty.Create("ImageSource",
			typeof(string), typeof(MultipleLabelScannerLayout), string.Empty, BindingMode.TwoWay);

		/// <summary>
		/// Null until the constructor assigns the button whose Source is bound to ImageSource.
		/// </summary>
		public EImageButton ClickableImage = null;

		public System.EventHandler<string> KeyBoardWedgeDetected;

		public static readonly BindableProperty LabelTextProperty =
			BindableProperty.Create("LabelText", typeof(string), typeof(MultipleLabelScannerLayout), string.Empty, BindingMode.TwoWay);

		public static readonly BindableProperty DetailLabelTextProperty =
			BindableProperty.Create("DetailText", typeof(string), typeof(MultipleLabelScannerLayout), string.Empty, BindingMode.TwoWay);

		/// <summary>
		/// The default colour matches the detail label's initial TextColor, so the binding does not
		/// change the look until a caller sets another colour.
		/// </summary>
		public static readonly BindableProperty DetailLabelTextColorProperty = BindableProperty.Create("DetailTextColor",
			typeof(Color), typeof(MultipleLabelScannerLayout), AppInfo.Material.Colour.SecondaryDark, BindingMode.TwoWay);

		public static readonly BindableProperty PlaceholderTextProperty =
			BindableProperty.Create("PlaceholderText", typeof(string), typeof(MultipleLabelScannerLayout), string.Empty, BindingMode.TwoWay);

		public static readonly BindableProperty PlaceholderVisibleProperty = BindableProperty.Create("PlaceholderVisible", typeof(bool),
			typeof(MultipleLabelScannerLayout), false, BindingMode.TwoWay);

		public static readonly BindableProperty SeparatorProperty =
			BindableProperty.Create("Separator", typeof(bool), typeof(MultipleLabelScannerLayout), false, BindingMode.TwoWay);

		public static readonly BindableProperty FocusedColorProperty =
			BindableProperty.Create("FocusedColor", typeof(bool), typeof(MultipleLabelScannerLayout), false, BindingMode.TwoWay);

		public static readonly BindableProperty SelectorEnabledProperty = BindableProperty.Create("SelectorVisible", typeof(bool),
			typeof(MultipleLabelScannerLayout), false, BindingMode.TwoWay);

		public static readonly BindableProperty LayoutOrientationProperty = BindableProperty.Create("LayoutOrientation",
			typeof(StackOrientation), typeof(MultipleLabelScannerLayout), StackOrientation.Horizontal, BindingMode.TwoWay);

		/// <summary>
		/// The default is cast to double so that it matches the declared return type of the
		/// property.
		/// </summary>
		public static readonly BindableProperty LabelFontSizeProperty = BindableProperty.Create("LabelFontSize", typeof(double),
			typeof(MultipleLabelScannerLayout), (double)AppInfo.Material.Font.Medium, BindingMode.TwoWay);

		public static readonly BindableProperty DetailFontSizeProperty = BindableProperty.Create("DetailFontSize", typeof(double),
			typeof(MultipleLabelScannerLayout), (double)AppInfo.Material.Font.Medium, BindingMode.TwoWay);

		public static readonly BindableProperty BoldLabelProperty = BindableProperty.Create("BoldLabel",
			typeof(FontAttributes), typeof(MultipleLabelFrameLayout), FontAttributes.Bold, BindingMode.TwoWay);

		/// <summary>
		/// Raised by OnLayoutTapped for each tap the control's recognizer receives.
		/// </summary>
		public event System.EventHandler Clicked;

		public string ImageSource
		{
			get => (string)this.GetValue(ClickableImageSource);
			set
			{
				// The ordinal comparison returns early on an equal value, so writing the same
				// string twice stores nothing and raises nothing the second time. Two nulls also
				// count as equal.
				if (string.Equals(this.ImageSource, value, System.StringComparison.Ordinal))
				{
					return;
				}
				else
				{
					this.SetValue(ClickableImageSource, value);
					// Called without an argument, OnPropertyChanged takes the caller's name, here
					// ImageSource, through CallerMemberName.
					this.OnPropertyChanged();
				}
			}
		}

		public string LabelText
		{
			get => (string)this.GetValue(LabelTextProperty);
			set
			{
				if (string.Equals(this.LabelText, value, System.StringComparison.Ordinal))
				{
					return;
				}
				else
				{
					this.SetValue(LabelTextProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public string DetailText
		{
			get => (string)this.GetValue(DetailLabelTextProperty);
			set
			{
				if (string.Equals(this.DetailText, value, System.StringComparison.Ordinal))
				{
					return;
				}
				else
				{
					this.SetValue(DetailLabelTextProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public Color DetailTextColor
		{
			get => (Color)this.GetValue(DetailLabelTextColorProperty);
			set
			{
				// Colors compare by their components, so an equal colour built separately still
				// stops here.
				if (this.DetailTextColor == value)
				{
					return;
				}
				else
				{
					this.SetValue(DetailLabelTextColorProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public string PlaceholderText
		{
			get => (string)this.GetValue(PlaceholderTextProperty);
			set
			{
				if (string.Equals(this.PlaceholderText, value, System.StringComparison.Ordinal))
				{
					return;
				}
				else
				{
					this.SetValue(PlaceholderTextProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public bool PlaceholderVisible
		{
			get => (bool)this.GetValue(PlaceholderVisibleProperty);
			set
			{
				if (this.PlaceholderVisible == value)
				{
					return;
				}
				else
				{
					this.SetValue(PlaceholderVisibleProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public bool Separator
		{
			get => (bool)this.GetValue(SeparatorProperty);
			set
			{
				if (this.Separator == value)
				{
					return;
				}
				else
				{
					this.SetValue(SeparatorProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public bool FocusedColor
		{
			get => (bool)this.GetValue(FocusedColorProperty);
			set
			{
				if (this.FocusedColor == value)
				{
					return;
				}
				else
				{
					this.SetValue(FocusedColorProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public bool SelectorVisible
		{
			get => (bool)this.GetValue(SelectorEnabledProperty);
			set
			{
				if (this.SelectorVisible == value)
				{
					return;
				}
				else
				{
					this.SetValue(SelectorEnabledProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public StackOrientation LayoutOrientation
		{
			get => (StackOrientation)this.GetValue(LayoutOrientationProperty);
			set
			{
				if (this.LayoutOrientation == value)
				{
					return;
				}
				else
				{
					this.SetValue(LayoutOrientationProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public double LabelFontSize
		{
			get => (double)this.GetValue(LabelFontSizeProperty);
			set
			{
				// The comparison is exact, so setting 14.0 when the size is already 14.0 returns
				// early, while 14.0000001 is stored.
				if (this.LabelFontSize == value)
				{
					return;
				}
				else
				{
					this.SetValue(LabelFontSizeProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public double DetailFontSize
		{
			get => (double)this.GetValue(DetailFontSizeProperty);
			set
			{
				if (this.DetailFontSize == value)
				{
					return;
				}
				else
				{
					this.SetValue(DetailFontSizeProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		public FontAttributes BoldLabel
		{
			get => (FontAttributes)this.GetValue(BoldLabelProperty);
			set
			{
				if (this.BoldLabel == value)
				{
					return;
				}
				else
				{
					this.SetValue(BoldLabelProperty, value);
					this.OnPropertyChanged();
				}
			}
		}

		#endregion

		#region Constructor :: Public

		public MultipleLabelScannerLayout()
		{
			// Tablets get the taller cell height and every other idiom gets the small one.
			this.HeightRequest = Device.Idiom == TargetIdiom.Tablet ? AppInfo.Material.Size.CellHeightMedium : AppInfo.Material.Size.CellHeightSmall;
			// The vertical orientation stacks the separator line above the scanner frame, in the
			// order the two are added below.
			this.Orientation = StackOrientation.Vertical;

			// The caption takes 30% of the screen width and the texts take 60%. On a screen 360
			// wide, that gives 108 and 216.
			var labelLayout = new ELabel(false, false)
			{
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.3,
				BindingContext = this
			};
			// Because BindingContext is this control, the paths resolve against its CLR
			// properties.
			labelLayout.SetBinding(Label.TextProperty, nameof(this.LabelText));
			labelLayout.SetBinding(Label.FontSizeProperty, nameof(this.LabelFontSize));
			// The binding supplies the value from BoldLabel, so the Bold set in the initializer
			// only holds until the binding applies.
			labelLayout.SetBinding(Label.FontAttributesProperty, nameof(this.BoldLabel));

			var detailLabel = new ELabel(false, false)
			{
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				LineBreakMode = LineBreakMode.TailTruncation,
				BindingContext = this
			};
			detailLabel.SetBinding(Label.TextProperty, nameof(this.DetailText));
			// The TextColor set in the initializer is replaced by DetailTextColor once the binding
			// applies.
			detailLabel.SetBinding(Label.TextColorProperty, nameof(this.DetailTextColor));
			detailLabel.SetBinding(Label.FontSizeProperty, nameof(this.DetailFontSize));

			var placeholderLabel = new ELabel(false, false)
			{
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				BindingContext = this
			};
			placeholderLabel.SetBinding(Label.TextProperty, nameof(this.PlaceholderText));
			// The placeholder shows only while PlaceholderVisible is true, and it defaults to
			// false. The detail label has no visibility binding and always stays in the stack.
			placeholderLabel.SetBinding(Label.IsVisibleProperty, nameof(this.PlaceholderVisible));

			var selectorLineView = new BoxView
			{
				Margin = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
				Color = AppInfo.Material.Colour.ComplimentaryColour,
				HeightRequest = 2,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
				BindingContext = this
			};
			// The selector line is hidden by default because SelectorVisible starts as false.
			selectorLineView.SetBinding(BoxView.IsVisibleProperty, nameof(this.SelectorVisible));

			this.ClickableImage = new EImageButton
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
				BindingContext = this
			};
			this.ClickableImage.SetBinding(EImageButton.SourceProperty, nameof(this.ImageSource));

			var layout = new EStackLayout
			{
				Padding = new Thickness(AppInfo.Material.Size.PaddingSmall, 5),
				BindingContext = this,
				Children =
				{
						labelLayout,
						new EStackLayout
						{
							Children =
							{
								placeholderLabel,
								detailLabel
							}
						}
				}
			};
			// The default Horizontal puts the caption to the left of the texts. Vertical stacks
			// the caption above them.
			layout.SetBinding(StackLayout.OrientationProperty, nameof(this.LayoutOrientation));

			// This row places the text block first, and the button's EndAndExpand option pushes
			// the button to the right edge.
			var itemLayout = new EStackLayout
			{
				Padding = new Thickness(AppInfo.Material.Size.PaddingSmall, 0),
				BindingContext = this,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					layout,
					ClickableImage
				}
			};

			var topLine = new EBoxView
			{
				BindingContext = this
			};
			// The line shows only while Separator is true. It is added before the frame so it sits
			// at the top.
			topLine.SetBinding(BoxView.IsVisibleProperty, nameof(this.Separator));
			this.Children.Add(topLine);

			var tapGestureRecognizer = new TapGestureRecognizer();
			// The recognizer sits on the whole control, so a tap anywhere on the row area reaches
			// OnLayoutTapped.
			tapGestureRecognizer.Tapped += this.OnLayoutTapped;
			this.GestureRecognizers.Add(tapGestureRecognizer);

			var scannerFrame = new EStackLayout
			{
				Padding = new Thickness(0),
				BindingContext = this,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					 itemLayout,
					 selectorLineView,
				}
			};
			// It is added after the separator line, so it comes second in the vertical stack.
			this.Children.Add(scannerFrame);
		}
		#endregion

		#region Events :: Private

		private void OnLayoutTapped(object s, System.EventArgs e)
		{
			// The opacity drops at once and fades back to 1 over 250 ms. The fade task is not
			// awaited, so Clicked fires while the animation is still running.
			this.Opacity = 0.6;
			this.FadeTo(1, 250);
			// The null-conditional call does nothing when there are no subscribers. Handlers
			// receive null as the event arguments.
			this.Clicked?.Invoke(this, null);
		}
		#endregion
	}
}
