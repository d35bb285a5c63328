using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.PurchaseOrder {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POHeaderPage : ContentPage {
    }
}
