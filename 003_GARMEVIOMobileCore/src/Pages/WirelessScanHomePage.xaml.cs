/*
 * Runs the wireless scan home screen: it creates its own view model, starts and stops that view
 * model's listening with the page's visibility, and pushes the new-scan, tag-filter and history
 * pages from button handlers. Each handler pushes only when AppInfo reports navigation available,
 * and calls FinishedNavProcess after the push.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WirelessScanHomePage : ContentPage, IBasePage
    {
        #region Properties

        /// <summary>
        /// Yields null if the binding context is replaced by another type, which is why the
        /// lifecycle calls use the null-conditional operator.
        /// </summary>
        private WirelessScanHomeViewModel ViewModel => BindingContext as WirelessScanHomeViewModel;

        #endregion

        #region Constructors

        public WirelessScanHomePage()
        {
            InitializeComponent();

            BindingContext = new WirelessScanHomeViewModel();

            NavigationPage.SetBackButtonTitle(this, ""); 
        }

        public event EventHandler<EventArgs> ReturnToHomePage;

        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Listening runs only while the page is visible: OnDisappearing stops it, and each new
            // appearance starts it again.
            ViewModel?.StartListening();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.StopListening();
        }

        #region Events

        public async void NewScan_Clicked(object sender, EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new NewScanPage());

                // Runs only after the awaited push returns, so the availability check and this
                // call bracket the whole push.
                AppInfo.FinishedNavProcess();
            }
        }

        public async void AddNewTags_Clicked(object sender, EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new AddNewTagsFilterPage());

                AppInfo.FinishedNavProcess();
            }
        }

        public async void ViewScanHistory_Clicked(object sender, EventArgs e)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new ScanHistoryPage());

                AppInfo.FinishedNavProcess();
            }
        }

        #endregion
    }
}
