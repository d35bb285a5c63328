/*
 * Builds a list cell that shows a square font-glyph icon beside a large text label, laid out
 * horizontally on the primary background colour. The glyph and text come from bindings to "Glyph"
 * and "Title" on the cell's binding context. The label also takes its ClassId from that context.
 * Title and Glyph on the cell itself are change-notifying properties that raise no notification
 * when the new value equals the old one.
 */
using System;

using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class IconCardViewCell : ViewCell
    {
        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // The static String.Equals compares by value and accepts nulls, so assigning the
                // same text, or null over null, returns without raising PropertyChanged.
                if (String.Equals(_title, value))
                {
                    return;
                }
                this._title = value;
                OnPropertyChanged("Title");
            }
        }

        private string _glyph;
        public string Glyph
        {
            get
            {
                return _glyph;
            }
            set
            {
                // The same value check as Title, so re-assigning an identical glyph string causes
                // no change notification.
                if (String.Equals(_glyph, value))
                {
                    return;
                }
                this._glyph = value;
                OnPropertyChanged("Glyph");
            }
        }

        public IconCardViewCell()
        {
            // Width and height both use ThumbnailWidth, so the icon box is square, and AspectFit
            // scales the glyph to fit inside it without distortion.
            var icon = new Image()
            {
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.Material.Size.ThumbnailWidth,
                HeightRequest = AppInfo.Material.Size.ThumbnailWidth,
                Source = new FontImageSource { FontFamily = "Align", Color = AppInfo.Material.Colour.DefaultTextDark }
            };
            // Only the glyph is bound, so the font family and colour stay fixed while the
            // character drawn comes from the bound item's Glyph.
            icon.Source.SetBinding(FontImageSource.GlyphProperty, "Glyph");

            // Padding on the right side only puts space between the icon and the label that
            // follows it in the horizontal row.
            var iconRow = new Controls.EStackLayout
            {
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                Children = { icon }
            };

            var label = new Controls.ELabel
            {
                FontSize = AppInfo.Material.Font.Large
            };
            label.SetBinding(Label.TextProperty, "Title");
            label.SetBinding(ClassIdProperty, "ClassId");

            View = new Controls.EStackLayout
            {
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    iconRow,
                    label
                }
            };
        }
    }
}
