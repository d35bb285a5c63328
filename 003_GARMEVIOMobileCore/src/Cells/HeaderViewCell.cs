/*
 * Builds a section header cell: an optional thin grey separator line above a bold, brand-coloured,
 * single-line title. The title binds to Title on the BindingContext. The separator's visibility
 * binds to the cell's own Separator property, so code holding the cell controls it, not the model.
 */
using GARMEVIO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class HeaderViewCell : ViewCell
    {
        /// <summary>
        /// Defaults to false, so the separator stays hidden until set.
        /// </summary>
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create("Separator", typeof(bool),
            typeof(LabelPickerLayout), false);

        public bool Separator
            {
            get => (bool) GetValue(SeparatorProperty);
            set
                {
                // Returns early when the value is unchanged, so repeated assignments raise no
                // extra notification.
                if (Separator == value)
                    return;

                SetValue(SeparatorProperty, value);
                // Raises a change for Separator on the cell itself; the separator's IsVisible
                // binding reads this property from the cell.
                OnPropertyChanged(nameof(Separator));
                }
            }

        /// <summary>
        /// Public field assigned in the constructor, so code holding the cell can reach the title
        /// label directly.
        /// </summary>
        public Label Label;

        public HeaderViewCell()
        {
            // A 2-unit-high, full-screen-width grey bar drawn above the title.
            var greySeparator = new BoxView
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
            };

            // The source is the cell itself, so this binding ignores BindingContext and follows
            // Separator.
            greySeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(Separator), source: this));

            // NoWrap keeps the title on one line, cutting long titles instead of wrapping them.
            Label = new Xamarin.Forms.Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = AppInfo.Material.Font.Large,
                FontAttributes = FontAttributes.Bold,
                TextColor = AppInfo.Material.Colour.Brand,
                LineBreakMode = LineBreakMode.NoWrap
            };

            Label.SetBinding(Label.TextProperty, nameof(ViewModels.BaseCellModelCollection.Title));

            var header = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingSmall),
                Children = {Label}
            };

            // A white column of height SubTitle holding the separator first and the padded title
            // below it.
            var stack = new EStackLayout
            {
                BackgroundColor = AppInfo.Material.Colour.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                HeightRequest = AppInfo.Material.Size.SubTitle
            };

            stack.Children.Add(greySeparator);
            stack.Children.Add(header);

            View = stack;
        }
    }
}
