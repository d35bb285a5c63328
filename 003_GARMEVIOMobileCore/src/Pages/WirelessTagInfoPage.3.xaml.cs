using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels.ItemDetail;
using GARMEVIO.Mobile.Shared.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WirelessTagInfoPage : ContentPage
    {
    }
}
