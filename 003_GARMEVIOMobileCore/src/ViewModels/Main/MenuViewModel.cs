using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.Main
{
    /// <summary>
    /// Side menu: the header image, the user's name, the field or warehouse label and the options
    /// of that menu. An option whose screen needs a permission is listed only when the stored
    /// permissions grant it; HOME, SEARCH and SETTINGS are always listed.
    /// </summary>
    public class MenuViewModel : BaseViewModel
    {
        #region ViewModelMembers

        /// <summary>
        /// The same collection is refilled on each populate, so the bound list follows a change of
        /// menu.
        /// </summary>
        public ObservableCollection<OptionItemBase> MenuItems { get; } = new ObservableCollection<OptionItemBase>();

        private ImageSource _menuImage;

        /// <summary>
        /// Header image: the product logo of the applied theme.
        /// </summary>
        public ImageSource MenuImage
        {
            get => _menuImage;
            set
            {
                if (Equals(_menuImage, value))
                {
                    return;
                }

                _menuImage = value;

                OnPropertyChanged();
            }
        }

        private string _username;

        /// <summary>
        /// Username.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                if (_username == value)
                {
                    return;
                }

                _username = value;

                OnPropertyChanged();
            }
        }

        private string _menuTypeText;

        /// <summary>
        /// The theme's label of the menu shown, field or warehouse.
        /// </summary>
        public string MenuTypeText
        {
            get => _menuTypeText;
            set
            {
                if (_menuTypeText == value)
                {
                    return;
                }

                _menuTypeText = value;

                OnPropertyChanged();
            }
        }

        #endregion ViewModelMembers

        public MenuViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction();

            Username = _appSettings.Username;
            MenuImage = AppInfo.Material.ProductLogo;
        }

        /// <summary>
        /// Field menu: the options of the field permissions that PermissionsViewModel lists (move,
        /// verify, requisition tickets, service requests), the transfer ticket that field users
        /// fill with move rights, returns, equipment usage and wireless scans.
        /// </summary>
        public void PopulateFieldMenu()
        {
            var permissions = _appService.GetPermissions() ?? new SqlUserPermission();

            MenuTypeText = AppInfo.Material.FieldMenuText;
            MenuItems.Clear();

            MenuItems.Add(new HomeOptionItem());
            MenuItems.Add(new SearchOptionItem());
            if (permissions.MoveItems)
            {
                MenuItems.Add(new MoveOptionItem());
                MenuItems.Add(new TransferOptionItem());
            }
            if (permissions.ViewRequisitionsTickets)
            {
                MenuItems.Add(new RequestOptionItem());
            }
            MenuItems.Add(new ReturnOptionItem());
            if (permissions.ViewVerify)
            {
                MenuItems.Add(new VerifyOptionItem());
            }
            if (permissions.CanViewServiceRequest)
            {
                MenuItems.Add(new ServiceRequestOptionItem());
            }
            if (permissions.CanViewEquipmentUsageLog)
            {
                MenuItems.Add(new EquipmentUsageLogOptionItem());
            }
            if (permissions.CanScanTormeTo)
            {
                MenuItems.Add(new WirelessScanOptionItem());
            }
            MenuItems.Add(new SettingsOptionItem());
        }

        /// <summary>
        /// Warehouse menu: the options of the warehouse permissions that PermissionsViewModel lists
        /// (transfer, pick tickets, requisitions, count, create items, service requests), with
        /// express check in/out, receiving and wireless scans.
        /// </summary>
        public void PopulateWarehouseMenu()
        {
            var permissions = _appService.GetPermissions() ?? new SqlUserPermission();

            MenuTypeText = AppInfo.Material.WarehouseMenuText;
            MenuItems.Clear();

            MenuItems.Add(new HomeOptionItem());
            MenuItems.Add(new SearchOptionItem());
            if (permissions.TransferItems)
            {
                MenuItems.Add(new TransferOptionItem());
                MenuItems.Add(new ExpressCheckInOutOptionItem());
            }
            if (permissions.CanViewPickTickets)
            {
                MenuItems.Add(new PickTicketOptionItem());
            }
            if (permissions.CanViewRequisitions)
            {
                MenuItems.Add(new RequestOptionItem());
            }
            if (permissions.CanBrowsePurchaseOrders)
            {
                MenuItems.Add(new PurchaseOrdersOptionItem());
            }
            if (permissions.ViewCount)
            {
                MenuItems.Add(new CountInventoryOptionItem());
            }
            if (permissions.CreateItems)
            {
                MenuItems.Add(new CreateToolsOptionItem());
            }
            if (permissions.CanViewServiceRequest)
            {
                MenuItems.Add(new ServiceRequestOptionItem());
            }
            if (permissions.CanScanTormeTo)
            {
                MenuItems.Add(new WirelessScanOptionItem());
            }
            MenuItems.Add(new SettingsOptionItem());
        }

        internal override void LogAction(
            LogActionType type = LogActionType.Open,
            string message = null)
        {
            Log("MenuViewModel", type, message);
        }
    }
}
