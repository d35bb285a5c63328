/*
 * Hosts the app's menu-and-detail shell: a MenuPage as master and the selected feature page,
 * wrapped in a NavPage, as detail. The landing option passed to the constructor picks the first
 * detail page. After that, each menu selection is turned into a page by PageForOption and swapped
 * in by NavigateTo. _currentPage holds the title of the option on screen, which phones use to keep
 * the menu open on the home screen. A CheckAutoConnect message from App may also push a modal page
 * to reconnect a saved Bluetooth reader.
 */
using System;
using System.Threading.Tasks;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.BrowseServiceRequest;
using GARMEVIO.Mobile.Core.Pages.EquipmentUsageLog;
using GARMEVIO.Mobile.Core.Pages.PurchaseOrder;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
	public class MasterPage : MasterDetailPage
	{
        MenuPage _menuPage;
        /// <summary>
        /// True while the auto-connection modal is on screen; it stops CheckAutoConnection from
        /// pushing a second one.
        /// </summary>
        bool _autoConnectPageOpen;
        OptionItemBase _landingPage;
        IScannerService _scannerService;
        AppService _appService;
        /// <summary>
        /// Title of the option whose page is shown; compared against "HOME" in
        /// MasterPage_IsPresentedChanged.
        /// </summary>
        string _currentPage;

        public MenuPage MenuPage => Master as MenuPage;

        public MasterPage(OptionItemBase landingPage = null)
		{
            Title = "Menu";

            MasterBehavior = MasterBehavior.SplitOnPortrait;

            _landingPage = landingPage;
            _currentPage = landingPage.Title;

            if (Device.Idiom != TargetIdiom.Tablet)
            {
                // Only non-tablet idioms get this handler, which can force the menu back open.
                IsPresentedChanged += MasterPage_IsPresentedChanged;
            }

            _menuPage = new MenuPage
            {
                Title = "ValvoTo",
                IconImageSource = "3bar"
            };

            if (Device.RuntimePlatform == "iOS")
            {
                IsGestureEnabled = false;
            }

            _menuPage.Menu.ItemSelected += MenuOnItemSelected;

            Master = _menuPage;

            InitNavigation();

            _scannerService = Resolver.Resolve<IScannerService>();
            _appService = Resolver.Resolve<AppService>();

            // Each CheckAutoConnect message sent by App re-runs the saved-reader check for this
            // page instance.
            MessagingCenter.Subscribe<App>(this, "CheckAutoConnect", message =>
            {
                CheckAutoConnection();
            });
        }

        private void MasterPage_IsPresentedChanged(object sender, EventArgs e)
        {
            // Whenever the menu is shown or hidden while HOME is current, it is set back to
            // presented, so on phones the home screen keeps the menu open. HomeOptionItem reports
            // "HOME", which matches this check.
            if (!string.IsNullOrWhiteSpace(_currentPage))
            {
                if (_currentPage == "HOME")
                {
                    IsPresented = true;
                }
            }
        }

        async void CheckAutoConnection()
        {
            if (_autoConnectPageOpen)
            {
                return;
            }

            var connectionManager = _scannerService.GetConnectionManager();
            var savedBluetoothDevice = _appService.GetAppSetting().SavedBluetoothDevice;
            // Opens the modal only when a device name has been saved, the scanner service returned
            // a connection manager, and the reader is not already Connected. An empty or null
            // saved name skips it.
            if (!string.IsNullOrEmpty(savedBluetoothDevice) && connectionManager != null && connectionManager.ConnectionState != ReaderConnectionState.Connected)
            {
                var connectPage = new AutoConnectionPage();
                await Navigation.PushModalAsync(connectPage);

                _autoConnectPageOpen = true;

                // Clearing the flag when the modal closes lets a later CheckAutoConnect open it
                // again.
                connectPage.Closed += (object s, EventArgs e) => { _autoConnectPageOpen = false; };
            }
        }

        private void MenuOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as OptionItemBase;

            // The handler ends by setting SelectedItem to null, which raises ItemSelected again
            // with a null item. This line returns early for that call and for any item that is not
            // an option. Clearing the selection lets the same option be chosen twice in a row.
            if (item == null) return;

            _currentPage = item.Title;

            _menuPage.ItemPressed(item);

            NavigateTo(item);

            Title = _menuPage.Title = item.Title;

            ((ListView)sender).SelectedItem = null;
		}

        void InitNavigation()
        {
            var option = _landingPage;
            var page = PageForOption(option);

            Detail = new NavPage(page as ContentPage);
        }

        void NavigateTo(OptionItemBase option)
        {
            var page = PageForOption(option);

            if (page == null)
            {
                return;
            }

            // A page raising ReturnToHomePage gets a fresh HomePage as detail with the menu
            // closed, instead of going back through the navigation stack.
            page.ReturnToHomePage += (s, e) =>
            {
                IsPresented = false;
                Detail = new NavPage(new HomePage());
            };

            if (page != null)
            {
                IsPresented = false;
                Detail = new NavPage(page as ContentPage);
            }
        }

        public async void SetPageAsDetail(Page page, int delay)
        {
            // delay is in milliseconds; the page is assigned as it is, without the NavPage wrapper
            // that NavigateTo adds.
            await Task.Delay(delay);
            Detail = page;
        }

        private IBasePage PageForOption(OptionItemBase option)
        {
            // Matching is by exact runtime type, so a subclass of a listed option falls through.
            // An option type that is not listed returns null, which NavigateTo ignores.
            if (option.GetType() == typeof(HomeOptionItem))
            {
                return new HomePage();
            }

            if (option.GetType() == typeof(SettingsOptionItem))
            {
                var page = new SettingsPage();

                // Passes the settings page's menu type change on to MenuPage, which repopulates
                // its list for Field or Warehouse.
                page.MenuTypeChanged += (s, e) =>
                {
                    _menuPage.SetMenuType(e);
                };

                return page;
            }

            if (option.GetType() == typeof(PurchaseOrdersOptionItem))
            {
                return new PurchaseOrdersPage();
            }

            if (option.GetType() == typeof(ServiceRequestOptionItem))
            {
                return new ServiceRequestPage();
            }

            if (option.GetType() == typeof(EquipmentUsageLogOptionItem))
            {
                return new EquipmentUsageLogPage();
            }

            if (option.GetType() == typeof(SearchOptionItem))
            {
                return new HomeSearchPage();
            }

            if (option.GetType() == typeof(MoveOptionItem))
            {
                return new MovePage();
            }

            if (option.GetType() == typeof(VerifyOptionItem))
            {
                return new VerifyHomePage();
            }

            if (option.GetType() == typeof(RequestOptionItem))
            {
                return new RequisitionsListingPage();
            }

            if (option.GetType() == typeof(CountInventoryOptionItem))
            {
                return new CountInventoryHomePage();
            }

            if (option.GetType() == typeof(WirelessScanOptionItem))
            {
                return new WirelessScanHomePage();
            }

            if (option.GetType() == typeof(CreateToolsOptionItem))
            {
                return new CreateToolTypePage(NewItemPageType.ItemType);
            }

            if (option.GetType() == typeof(PickTicketOptionItem))
            {
                return new PickTicketListingPage();
            }

            if (option.GetType() == typeof(TransferOptionItem))
            {
                // The option's ResetPage flag, set through TransferOptionItem's constructor, is
                // handed to the transfer page.
                return new TransferTicketPage(option.ResetPage);
            }
            
            if (option.GetType() == typeof(ExpressCheckInOutOptionItem))
            {
                return new ExpressSetupPage();
            }

            if (option.GetType() == typeof(ReturnOptionItem))
            {
                return new ReturnsListingPage();
            }

            return null;
        }
    }
}
