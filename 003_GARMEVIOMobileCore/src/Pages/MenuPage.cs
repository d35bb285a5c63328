/*
 * Builds the side menu shown by MasterPage: a header image, the user's name, the current menu type
 * and the list of options from MenuViewModel, with a logo at the bottom. Init resolves AppService,
 * creates the view model and fills it with the field or warehouse menu according to the saved
 * settings. When the saved selection does not fit the user's roles, Init corrects it and saves it.
 * InitVisual lays out the controls and sizes the list from the item count, and InitBindings binds
 * them to the view model. Both read ViewModel, so Init must have run first. MasterPage later calls
 * ItemPressed and SetMenuType.
 */
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels.Main;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class MenuPage : BasePage
    {
        /// <summary>
        /// Resolved in Init and used there to read the app settings and to save any corrected menu
        /// selection.
        /// </summary>
        public AppService _appService;
        EListView _optionItems;
        Image _menuImage;
        ELabel _nameLabel;
        ELabel _menuTypeLabel;
        Image _valvotoImage;

        /// <summary>
        /// Exposed so MasterPage can subscribe to the list's ItemSelected. The setter skips the
        /// property-changed notification when the same list is assigned again.
        /// </summary>
        public EListView Menu
        {
            get => _optionItems;
            set
            {
                if (Equals(_optionItems, value))
                {
                    return;
                }
                _optionItems = value;
                OnPropertyChanged(nameof(Menu));
            }
        }

        MenuViewModel ViewModel => BindingContext as MenuViewModel;

        public MenuPage()
        {
            // The list created here is replaced in InitVisual through the Menu setter, and the
            // replacement is the one bound to MenuItems.
            _optionItems = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(MenuCell)),
                HasUnevenRows = true,
                Scrollable = false
            };

            InitBase();
        }

        public override void Init()
        {
            _appService = XLabs.Ioc.Resolver.Resolve<AppService>();

            BindingContext = new MenuViewModel();

            var appSetting = _appService.GetAppSetting();
            // Users with both roles keep the menu they last selected; any SelectedMenu other than
            // Field shows the warehouse menu.
            if (appSetting.IsFieldAndWarehouse)
            {
                if (appSetting.SelectedMenu == MenuType.Field)
                {
                    ViewModel.PopulateFieldMenu();
                }
                else
                {
                    ViewModel.PopulateWarehouseMenu();
                }
            }
            else if (appSetting.IsField || !appSetting.IsWarehouse)
            {
                // Reached by field-only users and also by users with no role flag set: with
                // IsFieldAndWarehouse, IsField and IsWarehouse all false, the field menu is
                // forced. The setting is saved only when SelectedMenu actually changes.
                if (appSetting.SelectedMenu != MenuType.Field)
                {
                    appSetting.SelectedMenu = MenuType.Field;
                    _appService.SaveSetting(appSetting);
                }
                ViewModel.PopulateFieldMenu();
            }
            else if (appSetting.IsWarehouse)
            {
                // Only warehouse-only users get here, since every other combination was handled
                // above. A different saved selection is switched to Warehouse and stored.
                if (appSetting.SelectedMenu != MenuType.Warehouse)
                {
                    appSetting.SelectedMenu = MenuType.Warehouse;
                    _appService.SaveSetting(appSetting);
                }
                appSetting.SelectedMenu = MenuType.Warehouse;
                ViewModel.PopulateWarehouseMenu();
            }
        }

        protected override void InitVisual()
        {
            // Development builds get a red background. Otherwise, two specific package names get a
            // dark background and every other package gets white.
            if (AppInfo.IsDevelop)
            {
                BackgroundColor = Color.Red;
            }
            else
            {
                var package = Xamarin.Essentials.AppInfo.PackageName;
                if (package == "com.valvoto.mobile" || package == "com.valvoto.twmobile")
                {
                    BackgroundColor = Color.FromHex("#20333c");
                }
                else
                {
                    BackgroundColor = Color.White;
                }
            }

            _menuImage = new Image
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                HeightRequest = 132,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            _nameLabel = new ELabel(false, false)
            {
                FontSize = AppInfo.Material.Font.Larger,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            _menuTypeLabel = new ELabel(false, false)
            {
                TextColor = AppInfo.Material.Colour.Brand,
                FontSize = AppInfo.Material.Font.Large,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            var nameHolder = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingLarge),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children = 
                { 
                    _nameLabel
                }
            };

            var userTypeHolder = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingSmall,
                                        AppInfo.Material.Size.PaddingLarge),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Children =
                {
                    _menuTypeLabel
                }
            };

            Menu = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Scrollable = true,
                FullWidth = true
            };
            // Requests one row height per menu item, for example 8 items at a row height of 50
            // request 400. This reads ViewModel.MenuItems, so Init must already have populated it.
            Menu.HeightRequest = ViewModel.MenuItems.Count * Menu.RowHeight;

            var menuTemplate = new DataTemplate(typeof(MenuCell));
            // Each cell shows the option's Title and takes the item's ClassId as its own ClassId.
            menuTemplate.SetBinding(TextCell.TextProperty, nameof(OptionItemBase.Title));
            menuTemplate.SetBinding(ClassIdProperty, "ClassId");
            Menu.ItemTemplate = menuTemplate;

            // Uses a bundled image file when no brand logo is configured.
            if (AppInfo.Material.BrandLogo != null)
            {
                _valvotoImage = new Image
                {
                    Source = AppInfo.Material.BrandLogo,
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 50
                };
            } else
            {
                _valvotoImage = new Image
                {
                    Source = "QuadaVanMenuLogoWithoutText.png",
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 50
                };
            }

            var stack = new StackLayout
            {
                HeightRequest = _menuImage.HeightRequest,
                Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingLarge),
                Children =
                {
                    _menuImage
                }
            };

            var version = Xamarin.Essentials.DeviceInfo.Version;
            // Android 4.2 and later 4.x versions get the stack without a ScrollView around it;
            // every other platform and version scrolls the whole menu.
            if (Device.RuntimePlatform == Device.Android && version.Major == 4 && version.Minor >= 2)
            {
                Content = new EStackLayout
                {
                    Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingSmall),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        stack,
                        nameHolder,
                        userTypeHolder,
                        Menu,
                        _valvotoImage
                    }
                };
            }
            else
            {
                Content = new ScrollView
                {
                    Content = new EStackLayout
                    {
                        Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingSmall),
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            stack,
                            nameHolder,
                            userTypeHolder,
                            Menu,
                            _valvotoImage
                        }
                    }
                };
            }
        }

        protected override void InitBindings()
        {
            _menuImage.SetBinding(Image.SourceProperty, nameof(ViewModel.MenuImage));
            _nameLabel.SetBinding(Label.TextProperty, nameof(ViewModel.Username));
            var package = Xamarin.Essentials.AppInfo.PackageName;
            // White text for the same two package names that get the dark background in
            // InitVisual, matching that background.
            if (package == "com.valvoto.mobile" || package == "com.valvoto.twmobile")
            {
                _nameLabel.TextColor = Color.White;
                _menuTypeLabel.TextColor = Color.White;
            }

            Menu.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.MenuItems));
            _menuTypeLabel.SetBinding(Label.TextProperty, nameof(ViewModel.MenuTypeText));

        }

        public void ItemPressed(OptionItemBase item)
        {
            // Records each menu selection as an ItemSelect log action with the option's title;
            // MasterPage calls this before navigating.
            ViewModel.LogAction(LogActionType.ItemSelect, item.Title);
        }

        public void SetMenuType(MenuType menuType)
        {
            // Only Field and Warehouse repopulate the list; any other MenuType leaves the current
            // menu as it is. The saved setting is not changed here.
            switch (menuType)
            {
                case MenuType.Field:
                    ViewModel.PopulateFieldMenu();
                    break;
                case MenuType.Warehouse:
                    ViewModel.PopulateWarehouseMenu();
                    break;
            }
        }
    }
}
