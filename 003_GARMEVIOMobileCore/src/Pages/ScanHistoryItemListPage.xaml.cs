/*
 * Page that shows the scan history view model it is given, makes that model its binding context
 * before building the XAML, and sets an empty back-button title.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanHistoryItemListPage : ContentPage
    {
        /// <summary>
        /// Uses an "as" cast, so this yields null instead of throwing when the binding context
        /// holds another type.
        /// </summary>
        ScanHistoryItemListViewModel ViewModel => BindingContext as ScanHistoryItemListViewModel;

        public ScanHistoryItemListPage(ScanHistoryItemListViewModel scanHistoryGrouping)
        {
            // Assigned before InitializeComponent so XAML bindings find this view model when they
            // are created.
            BindingContext = scanHistoryGrouping;
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
        }
    }
}
