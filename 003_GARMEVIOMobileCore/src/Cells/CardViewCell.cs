/*
 * Builds a list cell whose whole layout is made once in the constructor and then driven by
 * bindings, by property name, to its binding context. A horizontal row holds optional warning,
 * thumbnail and left-text spans, a column of title, detail, subdetail and alert text, and a
 * quantity badge beside a right-hand icon. That row fills an AbsoluteLayout, and four stamp images
 * are overlaid on it, each shown by its own flag. Taps on the warning image and the right-hand
 * icon are passed on to commands of the CardViewCellModel context.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using static Xamarin.Forms.VisualElement;
using GARMEVIO.Mobile.Core.Controls;

namespace GARMEVIO.Mobile.Core.Cells
{
	public class CardViewCell : ViewCell
	{
		/// <summary>
		/// Yields null when the context is unset or of another type, because of the as cast; the
		/// click handlers below call through it directly, so taps need a CardViewCellModel context.
		/// </summary>
		public CardViewCellModel ViewModel => BindingContext as CardViewCellModel;

		/// <summary>
		/// Nothing is rebuilt when the context changes; every view update comes through the
		/// string-named bindings set up here.
		/// </summary>
		public CardViewCell()
		{
			// Fractions of screen width: one side span, the text column and the icon column add up
			// to the full width, e.g. on a 400-wide screen 60 + 260 + 80 = 400.
			double smallSpanWidthRatio = 0.15;
			double largeSpanWidthRatio = 0.65;
			double iconSpanWidthRatio = 0.2;

			EImageButton warning = new EImageButton
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = AppInfo.Material.Size.IconWidth
            };
            // The image comes from WarningImageUrl, but whether it shows is decided by binding the
            // enclosing span's visibility to ShowWarning, not the button's.
            warning.SetBinding(Image.SourceProperty, "WarningImageUrl");

            var warningSpan = new EStackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
				Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * smallSpanWidthRatio,
				Children = {warning}
            };
			// A hidden child takes no room in the horizontal stack, so hiding this span gives its
			// width back to the row.
			warningSpan.SetBinding(IsVisibleProperty, "ShowWarning");

            Image thumbnail = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.Material.Size.ThumbnailWideWidth,
            };
            thumbnail.SetBinding(Image.SourceProperty, "ImageUrl");

            var thumbnailSpan = new EStackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * smallSpanWidthRatio,
                Children = {thumbnail}
            };
			// Thumbnail source and span visibility are separate properties, ImageUrl and HasImage,
			// so the context must set both for a picture to appear.
			thumbnailSpan.SetBinding(IsVisibleProperty, "HasImage");

			ELabel leftTextLabel = new ELabel
            {
                FontSize = AppInfo.Material.Font.Small,
                HorizontalTextAlignment = TextAlignment.Center, 
                VerticalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.NoWrap
            };
            // With NoWrap, text longer than the span's width is cut off rather than making the
            // cell taller.
            leftTextLabel.SetBinding(Label.TextProperty, "LeftText");

            var leftTextSpan = new EStackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * smallSpanWidthRatio,
                Children = { leftTextLabel }
            };
			leftTextSpan.SetBinding(IsVisibleProperty, "HasLeftText");

			var titleLabel = new ELabel
			{
				FontSize = AppInfo.Material.Font.Medium,
				AutoWrap = false
			};
			titleLabel.SetBinding(Label.TextProperty, "Title");

			var detailLabel = new Label
			{
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Small,
				
			};
			// Caps the detail text: after a layout pass, if the measured height exceeds
			// CellDetailHeight, the height request is set to that cap, which triggers another
			// layout. The request is not cleared here, so it stays at the cap for later, shorter
			// text.
			detailLabel.SizeChanged += (sender, e) =>
			{
				if(detailLabel.Height > AppInfo.Material.Size.CellDetailHeight)
                    detailLabel.HeightRequest = AppInfo.Material.Size.CellDetailHeight;
			};
			// Both plain and formatted text are bound to the same label, so the context can supply
			// the detail in either form.
			detailLabel.SetBinding(Label.TextProperty, "Detail");
            detailLabel.SetBinding(Label.FormattedTextProperty, "FormattedDetail");
			var subdetailLabel = new Label
			{
				TextColor = AppInfo.Material.Colour.SecondaryDark,
				FontSize = AppInfo.Material.Font.Small
			};
			subdetailLabel.SetBinding(Label.TextProperty, "Subdetail");

			var alertLabel = new Label
			{
				TextColor = AppInfo.Material.Colour.PrimaryAlert,
				FontSize = AppInfo.Material.Font.Small
			}; 
			alertLabel.SetBinding(Label.TextProperty, "Alert");

            // Fixed at a fraction of screen width, e.g. 400 / 4.5 ≈ 88.9 on a 400-wide screen.
            var quantityLabel = new ELabel
            {
                FontSize = AppInfo.Material.Font.Small,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				LineBreakMode = LineBreakMode.NoWrap,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width / 4.5
            };
            quantityLabel.SetBinding(Label.TextProperty, "QuantityString");
            quantityLabel.SetBinding(IsVisibleProperty, "ShowBadge");

            EImageButton rightImage = new EImageButton
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
                WidthRequest = AppInfo.Material.Size.IconWidth,
                HeightRequest = AppInfo.Material.Size.CellHeightLarge,
            };
            // The icon's visibility, picture, clickability and ClassId each come from their own
            // context property.
            rightImage.SetBinding(IsVisibleProperty, "HasIcon");
            rightImage.SetBinding(Image.SourceProperty, "IconUrl");
            rightImage.SetBinding(EImageButton.IsClickableProperty, "IconClickable");
            rightImage.SetBinding(Image.ClassIdProperty, "IconImageClassId");

            // Runs the context's ClickedIcon command with a null parameter.
            rightImage.Clicked += (s, e) =>
            {
                ViewModel.ClickedIcon.Execute(null);
            };

            // Runs ClickedWarningImage with a null parameter.
            warning.Clicked += (s, e) =>
            {
                ViewModel.ClickedWarningImage.Execute(null);
            };

			// Colours, line-break modes and visibility can be bound after the views are built,
			// because bindings take effect whenever the context is set.
			titleLabel.SetBinding(Label.LineBreakModeProperty, "TitleLineBreakMode");
			detailLabel.SetBinding(Label.LineBreakModeProperty, "DetailLineBreakMode");
			titleLabel.SetBinding(Label.TextColorProperty, "TextColor");
			detailLabel.SetBinding(Label.TextColorProperty, "DetailTextColor");
			subdetailLabel.SetBinding(Label.TextColorProperty, "SubdetailTextColor");
			alertLabel.SetBinding(Label.TextColorProperty, "AlertTextColor");
			quantityLabel.SetBinding(Label.TextColorProperty, "QuantityTextColor");
            titleLabel.SetBinding(Label.ClassIdProperty, "LabelClassId");
			alertLabel.SetBinding(IsVisibleProperty, "HasAlert");
			subdetailLabel.SetBinding(IsVisibleProperty, "ShowSubdetail");

			// The four stamps share the same setup and differ only in their icon and their flag.
			// Each flag is separate, so more than one stamp can show at once. The stamps all get
			// the same bounds, so later children are drawn over earlier ones.
			var countedImage = new Image
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				HorizontalOptions = LayoutOptions.Center,
				Source = AppInfo.Material.Icons.CountedStamp,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
			};
			countedImage.SetBinding(IsVisibleProperty, "IsCounted");

			var greenScannedImage = new Image
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				HorizontalOptions = LayoutOptions.Center,
				Source = AppInfo.Material.Icons.GreenScannedStamp,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
			};
			greenScannedImage.SetBinding(IsVisibleProperty, "IsGreenScanned");

			var redScannedImage = new Image
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				HorizontalOptions = LayoutOptions.Center,
				Source = AppInfo.Material.Icons.RedScannedStamp,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
			};
			redScannedImage.SetBinding(IsVisibleProperty, "IsRedScanned");

			var verifiedImage = new Image
			{
				HeightRequest = AppInfo.Material.Size.CellHeightLarge,
				HorizontalOptions = LayoutOptions.Center,
				Source = AppInfo.Material.Icons.VerifiedStamp,
				WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.35
			};
			verifiedImage.SetBinding(IsVisibleProperty, "IsVerified");

			var content = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = AppInfo.Material.Size.CellHeightLarger,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,

                Children =
                {                   
                    warningSpan, 
                    thumbnailSpan,
                    leftTextSpan,
                    
                    new EStackLayout 
                    { 
                        HorizontalOptions = LayoutOptions.StartAndExpand, 
                        WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * largeSpanWidthRatio, 
                        Children = 
                        {
                            titleLabel,
                            detailLabel, 
                            subdetailLabel,
                            alertLabel
                        } 
                    },
                    new EStackLayout 
                    { 
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions  = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * iconSpanWidthRatio, 
                        Children = 
                        {
                            quantityLabel,
                            rightImage
                        } 
                    }
                }
            };

			// Content is the first child, so every stamp is drawn on top of the text row.
			var grid = new AbsoluteLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					content,
					countedImage,
					greenScannedImage,
					redScannedImage,
					verifiedImage
				}
			};
			// Background and height come from the context; CellHeight sets the overlay's height
			// request, while the inner row keeps its own CellHeightLarger request.
			grid.SetBinding(BackgroundColorProperty, "CellBackgroundColour");
			grid.SetBinding(HeightRequestProperty, "CellHeight");

			// With All flags, both position and size in the bounds below are proportions of the
			// layout, not device units.
			AbsoluteLayout.SetLayoutFlags(content, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(countedImage, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(greenScannedImage, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(redScannedImage, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutFlags(verifiedImage, AbsoluteLayoutFlags.All);
			// (0, 0, 1, 1) stretches the row over the whole overlay.
			AbsoluteLayout.SetLayoutBounds(content, new Rectangle(0, 0, 1, 1));
			// Proportional size 0.6 makes the stamp 60% of the layout's width and height.
			// Proportional x places it at 0.85 × (W − 0.6W), so on a 400-wide layout it spans 136
			// to 376. A y of 0.5 centres it vertically.
			AbsoluteLayout.SetLayoutBounds(countedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));
			AbsoluteLayout.SetLayoutBounds(greenScannedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));
			AbsoluteLayout.SetLayoutBounds(redScannedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));
			AbsoluteLayout.SetLayoutBounds(verifiedImage, new Rectangle(0.85, 0.5, 0.6, 0.6));
			// Assigning the overlay as View makes it the cell's root; the row and stamps are
			// reached only through it.
			View = grid;
		}
	}
}
