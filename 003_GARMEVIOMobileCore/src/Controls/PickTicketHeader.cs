/*
 * Builds a pick-ticket header view in code: an item block with name, manufacturer/model and bin
 * text beside a thumbnail, an optional stamp image laid over that block, and a row of required,
 * picked and balance amounts, with separators between. Eight bindable properties hold the shown
 * values. Each child view sets its BindingContext to the header itself and binds to one property
 * by name, so setting a property updates the matching view. All sizes are read from AppInfo once,
 * in the constructor.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
	public class PickTicketHeader : EStackLayout, INotifyPropertyChanged
	{
		/// <summary>
		/// Registered under the name ItemName rather than the field's name. The child label binds
		/// by nameof(ItemName), which resolves against the CLR property on this object. The default
		/// mode is TwoWay, so a page binding to this property writes back unless the page sets
		/// another mode.
		/// </summary>
		public static readonly BindableProperty ItemLabelProperty = BindableProperty.Create("ItemName", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string ItemName
		{
			get
			{
				return (string)GetValue(ItemLabelProperty);
			}
			set
			{
				// Equal values are skipped so no extra change notification fires. A binding or a
				// direct SetValue on ItemLabelProperty bypasses this setter and its explicit
				// OnPropertyChanged call.
				if (ItemName == value) return;
				SetValue(ItemLabelProperty, value);
				OnPropertyChanged(nameof(ItemName));
			}
		}

		public static readonly BindableProperty ManufacturerModelLabelProperty = BindableProperty.Create("ManufacturerModelName", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string ManufacturerModelName
		{
			get
			{
				return (string)GetValue(ManufacturerModelLabelProperty);
			}
			set
			{
				if (ManufacturerModelName == value) return;
				SetValue(ManufacturerModelLabelProperty, value);
				OnPropertyChanged(nameof(ManufacturerModelName));
			}
		}

		public static readonly BindableProperty BinLabelProperty = BindableProperty.Create("BinValue", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string BinValue
		{
			get
			{
				return (string)GetValue(BinLabelProperty);
			}
			set
			{
				if (BinValue == value) return;
				SetValue(BinLabelProperty, value);
				OnPropertyChanged(nameof(BinValue));
			}
		}

		/// <summary>
		/// Holds an ImageSource despite the URL name. It defaults to null, which leaves the
		/// thumbnail empty.
		/// </summary>
		public static readonly BindableProperty ImageURLProperty = BindableProperty.Create("ImageURL", typeof(ImageSource), typeof(PickTicketHeader), null, BindingMode.TwoWay);
		public ImageSource ImageURL
		{
			get
			{
				return (ImageSource)GetValue(ImageURLProperty);
			}
			set
			{
				if (ImageURL == value) return;
				SetValue(ImageURLProperty, value);
				OnPropertyChanged(nameof(ImageURL));
			}
		}

		/// <summary>
		/// The amounts are strings, so the control does no arithmetic. The balance shown is
		/// whatever the caller supplies, not a value computed from required and picked.
		/// </summary>
		public static readonly BindableProperty RequiredProperty = BindableProperty.Create("RequiredAmount", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string RequiredAmount
		{
			get
			{
				return (string)GetValue(RequiredProperty);
			}
			set
			{
				if (RequiredAmount == value) return;
				SetValue(RequiredProperty, value);
				OnPropertyChanged(nameof(RequiredAmount));
			}
		}

		public static readonly BindableProperty PickedProperty = BindableProperty.Create("PickedAmount", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string PickedAmount
		{
			get
			{
				return (string)GetValue(PickedProperty);
			}
			set
			{
				if (PickedAmount == value) return;
				SetValue(PickedProperty, value);
				OnPropertyChanged(nameof(PickedAmount));
			}
		}

		public static readonly BindableProperty BalanceProperty = BindableProperty.Create("BalanceAmount", typeof(string), typeof(PickTicketHeader), string.Empty, BindingMode.TwoWay);
		public string BalanceAmount
		{
			get
			{
				return (string)GetValue(BalanceProperty);
			}
			set
			{
				if (BalanceAmount == value) return;
				SetValue(BalanceProperty, value);
				OnPropertyChanged(nameof(BalanceAmount));
			}
		}

		/// <summary>
		/// Defaults to false, so the stamp overlay stays hidden until this is set. The stamp
		/// image's IsVisible is bound to it.
		/// </summary>
		public static readonly BindableProperty StampVisibleProperty = BindableProperty.Create("StampVisible", typeof(bool), typeof(PickTicketHeader), false, BindingMode.TwoWay);
		public bool StampVisible
		{
			get
			{
				return (bool)GetValue(StampVisibleProperty);
			}
			set
			{
				if (StampVisible == value) return;
				SetValue(StampVisibleProperty, value);
				OnPropertyChanged(nameof(StampVisible));
			}
		}

		public PickTicketHeader()
		{
			// The width is the full screen width and the height three quarters of the screen
			// height. For example, a 360 by 640 screen gives a 360 by 480 request.
			WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width;
			HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height * 0.75;
			// BindingContext is set to this header before SetBinding, so the binding path names a
			// property of this control rather than of any context inherited from the page.
			var itemNameLabel = new ELabel
			{
				FontSize = AppInfo.Material.Font.Large,
				BindingContext = this,
			};
			itemNameLabel.SetBinding(Label.TextProperty, nameof(ItemName));

			var manufacturerModelLabel = new ELabel
			{
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Medium,
				BindingContext = this,
			};
			manufacturerModelLabel.SetBinding(Label.TextProperty, nameof(ManufacturerModelName));

			var binLabel = new ELabel
			{
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Medium,
				BindingContext = this,
			};
			binLabel.SetBinding(Label.TextProperty, nameof(BinValue));

			// The right padding keeps the text clear of the thumbnail. StartAndExpand lets the
			// text column take the space left by the fixed-width image.
			var fieldStackLayoutPadding = new EStackLayout
			{
				Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Children = { itemNameLabel, manufacturerModelLabel, binLabel }
			};

			var fieldImage = new Image {
				WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
				BindingContext = this,
			};
			fieldImage.SetBinding(Image.SourceProperty, nameof(ImageURL));

			var fieldDataStackLayout = new EStackLayout
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				Orientation = StackOrientation.Horizontal,
				Children = { fieldStackLayoutPadding, fieldImage }
			};

			var fieldSeperator = new EBoxView { BindingContext = this };

			// Each amount label requests a third of the screen width, about 118.8 of 360. The
			// labels align Start, Center and End, so the columns read left to right as required,
			// picked, balance.
			var requiredLabel = new ELabel
			{
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Start,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33,
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Medium,
				BindingContext = this,
			};
			requiredLabel.SetBinding(Label.TextProperty, nameof(RequiredAmount));

			var pickedLabel = new ELabel
			{
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33,
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Medium,
				BindingContext = this,
			};
			pickedLabel.SetBinding(Label.TextProperty, nameof(PickedAmount));

			var balanceLabel = new ELabel
			{
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.33,
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Medium,
				BindingContext = this,
			};
			balanceLabel.SetBinding(Label.TextProperty, nameof(BalanceAmount));

			var countAmountsLayout = new EStackLayout
			{
				Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
				Orientation = StackOrientation.Horizontal,
				Children = { requiredLabel, pickedLabel, balanceLabel }
			};

			var countAmountsSeparator = new EBoxView { BindingContext = this };

			// The stamp is a fixed icon scaled to 0.75; only its visibility is bound.
			var stampImage = new Image
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				Source = AppInfo.Material.Icons.PickedStamp,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.25,
				Scale = 0.75,
				BindingContext = this,
			};
			stampImage.SetBinding(Image.IsVisibleProperty, nameof(StampVisible));

			// Flags All with bounds (0,0,1,1) make both children fill the whole AbsoluteLayout
			// proportionally, so the stamp is drawn over the item block. stampImage is added
			// second, which places it on top.
			AbsoluteLayout.SetLayoutFlags(fieldDataStackLayout, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(stampImage, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(fieldDataStackLayout, new Rectangle(0d, 0d, 1d, 1d));
			AbsoluteLayout.SetLayoutBounds(stampImage, new Rectangle(0d, 0d, 1d, 1d));

			var itemInfoAbsoluteLayout = new AbsoluteLayout
			{
				Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					fieldDataStackLayout,
					stampImage
				}
			};

			var itemInfoAbsoluteLayoutContainer = new EStackLayout
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			itemInfoAbsoluteLayoutContainer.Children.Add(itemInfoAbsoluteLayout);

			// The header's own children are added in this order: item block, separator, amount
			// row, separator.
			Children.Add(itemInfoAbsoluteLayout);
			Children.Add(fieldSeperator);
			Children.Add(countAmountsLayout);
			Children.Add(countAmountsSeparator);
		}
	}
}
