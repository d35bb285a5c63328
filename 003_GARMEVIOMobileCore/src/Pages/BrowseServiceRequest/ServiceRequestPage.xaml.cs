/*
 * Lists service requests in a Xamarin.Forms page and lets the user add one. The constructor binds
 * a new ServiceRequestViewModel, and list refresh, item-appearing and create events are passed to
 * it to handle. Adding a request uses a floating button on Android and a toolbar icon on other
 * platforms. Both end in AddServiceRequest, which pushes AddServiceRequestPage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Pages.Service;
using GARMEVIO.Mobile.Core.ViewModels.ServiceRequest;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.BrowseServiceRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceRequestPage : ContentPage, IBasePage
    {
        /// <summary>
        /// Uses an as cast, so this is null whenever BindingContext holds anything other than a
        /// ServiceRequestViewModel.
        /// </summary>
        private ServiceRequestViewModel ViewModel => BindingContext as ServiceRequestViewModel;
        public ServiceRequestPage()
        {
            InitializeComponent();
            // The page's Navigation is handed over so the view model can push pages itself, as in
            // HandleCreateServiceRequestClicked.
            BindingContext = new ServiceRequestViewModel(Navigation);

            AddCreateRequestButton();
        }

        CancellationTokenSource _searchToken = new CancellationTokenSource();


        private async void ItemList_Refreshing(object sender, EventArgs e)
        {
            await ViewModel.HandleItemsRefreshing();
        }

        private async  void ItemList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // The as cast yields null for items of any other type, and that null is passed on
            // unchanged.
            var item = e.Item as ServiceRequestSummaryModel;

            await ViewModel.HandleItemAppearing(item);
            
        }

        private async void CreateServiceRequest(object sender, EventArgs e)
        {
            await ViewModel.HandleCreateServiceRequestClicked();
        }

        public event EventHandler<EventArgs> ReturnToHomePage;

        void AddServiceRequest(object sender, EventArgs e)
        {
            // Pushes the page only while AppInfo reports navigation is available.
            // FinishedNavProcess runs as soon as PushAsync is started, because the push is not
            // awaited.
            if (AppInfo.IsNavigationAvailable())
            {
                var addPage = new AddServiceRequestPage();
                Navigation.PushAsync(addPage);
                AppInfo.FinishedNavProcess();
            }
        }

        void AddCreateRequestButton()
        {
            // Android gets a button laid over the list in AddServiceRequestStack; every other
            // platform gets a toolbar icon instead.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                var addFab = new EFloatingButton
                {
                    ImageName = AppInfo.Material.Icons.AddFab,
                    Opacity = 1,
                    ClassId = "FloatingButton",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Clicked = (object sender, EventArgs args) => { AddServiceRequest(sender, args); }
                };
                AbsoluteLayout.SetLayoutFlags(addFab, AbsoluteLayoutFlags.PositionProportional);
                // With a proportional position, these bounds place the button at its own size in
                // the bottom-right corner, and adding it after the list draws it on top.
                AbsoluteLayout.SetLayoutBounds(addFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AddServiceRequestStack.Children.Add(addFab);

            }
            else
            {
                var addToolbarItem = new ToolbarItem();
                addToolbarItem.IconImageSource = "AddIcon.png";
                // Shares the floating button's handler, so both platforms take the same navigation
                // path.
                addToolbarItem.Clicked += AddServiceRequest;

                this.ToolbarItems.Add(addToolbarItem);
            }
        }
    }
}
