/*
 * Builds the header of an audit item from a picture column and a column of text lines. All values
 * live in bindable properties that are set from outside through SetValue on the static fields. The
 * read-only properties expose those values, and the child views bind to them by name with the
 * header itself as their binding context, so the header ignores whatever context its parent passes
 * down.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Header of an audit page: the item's picture beside its name, maker/model, bin, item number,
    /// barcode and serial number, with the verified or counted stamp over the picture. Each child
    /// binds to this instance by the property names given to Create.
    /// </summary>
    public class AuditHeader : EStackLayout
    {
        /// <summary>
        /// Bindings use the registered names, not the field names: this field is registered as
        /// "ItemName", which is the path the first label binds to. Renaming a registration without
        /// changing the matching binding path leaves that view empty.
        /// </summary>
        public static readonly BindableProperty ItemLabelProperty = Create("ItemName", typeof(string));
        public static readonly BindableProperty ManufacturerModelLabelProperty = Create("ManufacturerModelName", typeof(string));
        public static readonly BindableProperty BinLabelProperty = Create("BinName", typeof(string));
        public static readonly BindableProperty ItemNoProperty = Create("ItemNo", typeof(string));
        public static readonly BindableProperty BarcodeProperty = Create("Barcode", typeof(string));
        public static readonly BindableProperty SerialNumberProperty = Create("SerialNumber", typeof(string));
        public static readonly BindableProperty ImageURLProperty = Create("ImageURL", typeof(ImageSource));
        public static readonly BindableProperty VerifyStampVisibleProperty = Create("VerifyStampVisible", typeof(bool));
        public static readonly BindableProperty CountStampVisibleProperty = Create("CountStampVisible", typeof(bool));

        // Read by the child views' bindings; SetValue raises PropertyChanged under these names.
        public string ItemName => (string)GetValue(ItemLabelProperty);
        public string ManufacturerModelName => (string)GetValue(ManufacturerModelLabelProperty);
        public string BinName => (string)GetValue(BinLabelProperty);
        public string ItemNo => (string)GetValue(ItemNoProperty);
        public string Barcode => (string)GetValue(BarcodeProperty);
        public string SerialNumber => (string)GetValue(SerialNumberProperty);
        public ImageSource ImageURL => (ImageSource)GetValue(ImageURLProperty);
        public bool VerifyStampVisible => (bool)GetValue(VerifyStampVisibleProperty);
        public bool CountStampVisible => (bool)GetValue(CountStampVisibleProperty);

        /// <summary>
        /// Bool properties start at false, so both stamps stay hidden until they are set; every
        /// other property starts at null.
        /// </summary>
        private static BindableProperty Create(string name, System.Type type) =>
            BindableProperty.Create(name, type, typeof(AuditHeader), type == typeof(bool) ? (object)false : null);

        public AuditHeader()
        {
            Orientation = StackOrientation.Horizontal;
            Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall);

            // Setting BindingContext to this ties each child to the header's own properties rather
            // than to the page's data.
            var picture = new Image { WidthRequest = AppInfo.Material.Size.ImageSizeMedium, BindingContext = this };
            picture.SetBinding(Image.SourceProperty, "ImageURL");

            var verifiedStamp = new Image { Source = AppInfo.Material.Icons.VerifiedStamp, WidthRequest = AppInfo.Material.Size.ImageSizeSmall, BindingContext = this };
            verifiedStamp.SetBinding(IsVisibleProperty, "VerifyStampVisible");

            var countedStamp = new Image { Source = AppInfo.Material.Icons.CountedStamp, WidthRequest = AppInfo.Material.Size.ImageSizeSmall, BindingContext = this };
            countedStamp.SetBinding(IsVisibleProperty, "CountStampVisible");

            // The three images share the grid's single cell, so the stamps lie on top of the
            // picture instead of beside it.
            var pictureGrid = new Grid { Children = { picture, verifiedStamp, countedStamp } };

            var labels = new EStackLayout { HorizontalOptions = LayoutOptions.StartAndExpand };
            // The order of this array is the top-to-bottom order of the lines; only the item name
            // gets the large font.
            foreach (var path in new[] { "ItemName", "ManufacturerModelName", "BinName", "ItemNo", "Barcode", "SerialNumber" })
            {
                var label = new ELabel { FontSize = path == "ItemName" ? AppInfo.Material.Font.Large : AppInfo.Material.Font.Medium, BindingContext = this };
                label.SetBinding(Label.TextProperty, path);
                labels.Children.Add(label);
            }

            Children.Add(pictureGrid);
            Children.Add(labels);
        }
    }
}
