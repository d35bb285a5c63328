/*
 * Footer for listing pages: a spinner above a centred text label. Neither is given a binding
 * source, so both resolve their relative paths against the BindingContext the footer inherits from
 * its page. Showing the spinner and showing the text are driven by separate flags, so both can be
 * visible together.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// List footer with a spinner and a text label. Both bind by name to BaseListingViewModel
    /// properties, so the inherited BindingContext must expose IsLoading, IsFooterVisible and
    /// FooterText.
    /// </summary>
    public class FooterViewCell : StackLayout
    {
        public FooterViewCell()
        {
            Padding = new Thickness((double)AppInfo.Material.Size.PaddingExtraLarge);

            var _activityIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsEnabled = true,
                IsRunning = true
            };

            var _footerTextLabel = new ELabel(bold: false)
            {
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.DeviceSpec.PhoneType == PhoneModel.iPhone5 ? 17 : AppInfo.DeviceSpec.PhoneType == PhoneModel.Standard ? 17 : 19
            };

            Children.Add(_activityIndicator);
            Children.Add(_footerTextLabel);

            _footerTextLabel.SetBinding(IsVisibleProperty, nameof(ViewModels.BaseListingViewModel.IsFooterVisible));
            _footerTextLabel.SetBinding(Label.TextProperty, nameof(ViewModels.BaseListingViewModel.FooterText));

            // IsRunning stays true permanently. The spinner is shown or hidden, and enabled or
            // disabled, only by following IsLoading.
            _activityIndicator.SetBinding(IsVisibleProperty, nameof(ViewModels.BaseListingViewModel.IsLoading));
            _activityIndicator.SetBinding(IsEnabledProperty, nameof(ViewModels.BaseListingViewModel.IsLoading));
        }
    }
}
