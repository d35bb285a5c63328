/*
 * Builds a list cell that shows a square thumbnail image beside a large text label in a horizontal
 * row. The image source, the label text and the label ClassId are bound by property name to the
 * cell's data item. Title and ImageUrl also keep their own values and raise change notifications
 * only when the value really changes.
 */
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class ActionCardViewCell : ViewCell
    {
        string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                // Ordinal equality also treats two nulls as equal, so assigning the same text (or
                // null twice) raises no PropertyChanged.
                if (string.Equals(_title, value, System.StringComparison.Ordinal))
                    return;
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                // Same rule as Title: an unchanged URL raises no notification.
                if (string.Equals(_imageUrl, value, System.StringComparison.Ordinal))
                    return;
                _imageUrl = value;
                OnPropertyChanged("ImageUrl");
            }
        }

        public ActionCardViewCell()
        {
            var _cellImage = new Image { Aspect = Aspect.AspectFit, Margin = new Thickness(0, 0, 0, 0), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand };
            // Width and height both use ThumbnailWidth, so the image box is square and AspectFit
            // letterboxes non-square pictures inside it.
            _cellImage.WidthRequest = AppInfo.Material.Size.ThumbnailWidth;
            _cellImage.HeightRequest = AppInfo.Material.Size.ThumbnailWidth;

            // Right padding on this wrapper spaces the thumbnail away from the label that follows
            // it.
            var imageStack = new EStackLayout
            {
                Padding = new Thickness(0, 0, AppInfo.Material.Size.ThumbnailRightPadding, 0),
                Children = { _cellImage }
            };

            var _cellText = new ELabel() { FontSize = AppInfo.Material.Font.Large };

            // These bindings resolve against the BindingContext the child views inherit, normally
            // the row item, so that item must expose ImageUrl, Title and ClassId.
            _cellImage.SetBinding(Image.SourceProperty, "ImageUrl");
            _cellText.SetBinding(Label.TextProperty, "Title");
            _cellText.SetBinding(Label.ClassIdProperty, "ClassId");

            // Image and label sit side by side in a horizontal stack with a fixed medium cell
            // height.
            View = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    imageStack,
                    _cellText
                }
            };
        }
    }
}
