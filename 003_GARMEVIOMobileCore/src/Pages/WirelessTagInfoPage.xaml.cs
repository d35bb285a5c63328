/*
 * Shows one wireless tag's details by making the given tag view model the binding context of a
 * compiled XAML page.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WirelessTagInfoPage : ContentPage
    {
        ScanNewTagViewModel ViewModel => BindingContext as ScanNewTagViewModel;
        public WirelessTagInfoPage(WirelessTagViewModel bleDevice)
        {
            // The context is set before InitializeComponent, so bindings created while loading the
            // XAML already resolve against this view model.
            BindingContext = bleDevice;
            InitializeComponent();
        }
    }
}
