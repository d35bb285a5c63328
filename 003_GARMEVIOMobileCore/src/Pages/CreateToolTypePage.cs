/*
 * Builds one step of an item-creation wizard in one of two modes chosen by NewItemPageType. In
 * ItemType mode the user picks Tools & Equipment or Materials & Consumables, and each option
 * appears only if the view model allows it. In TrackingMethod mode the user picks tracking by
 * quantity or by unique ID. Each radio button's CheckedChanged handler writes the choice into the
 * view model and pushes the next page, passing it ViewModel.CreateItem so the same draft item
 * moves through the wizard. Controls exist only for the active mode, so InitBindings and
 * OnAppearing branch on the same page type that InitVisual does.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using XLabs.Forms.Controls;


namespace GARMEVIO.Mobile.Core.Pages
{
    public class CreateToolTypePage : BasePage
    {
        /// <summary>
        /// This is fixed at construction and decides which controls InitVisual creates and which
        /// handlers InitBindings attaches.
        /// </summary>
        private readonly NewItemPageType _pageType;
        private readonly ModelDataModel _createItem;

        private EStackLayout _pageLayout;
        private CustomRadioButton _trackQuantity;
        private CustomRadioButton _trackUnique;
        private CustomRadioButton _toolsEquipment;
        private CustomRadioButton _materialsConsumables;
        private ELabel _wizardLabel;

        private CreateToolTypePageViewModel ViewModel => BindingContext as CreateToolTypePageViewModel;

        public CreateToolTypePage(NewItemPageType pageType, ModelDataModel createItem = null)
        {
            _pageType = pageType;
            // A null argument starts a fresh draft, so the view model always receives an item.
            _createItem = createItem ?? new ModelDataModel();
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolTypePageViewModel(_createItem);
        }

        protected override void InitVisual()
        {
            // The outer layout asks for the full screen height. For any page type other than the
            // two handled below, it stays empty.
            EStackLayout page = new EStackLayout()
            {
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall)
            };

            if (_pageType == NewItemPageType.ItemType)
            {
                EStackLayout topLayout = MethodHelper.WizardLayout("Choose Item Type",
                    "Will this item be used as Tools & Equipment or Materials & Consumbles?",
                    AppInfo.Material.Size.CellHeightLarge, false);

                _toolsEquipment = new CustomRadioButton() { Text = "Tools & Equipment" };
                _toolsEquipment.TextColor = AppInfo.Material.Colour.ComplimentaryColour;
                _toolsEquipment.FontSize = AppInfo.Material.Font.Large;

                _materialsConsumables = new CustomRadioButton() { Text = "Materials & Consumables" };
                _materialsConsumables.TextColor = AppInfo.Material.Colour.ComplimentaryColour;
                _materialsConsumables.FontSize = AppInfo.Material.Font.Large;


                // On Android the options row asks for a medium cell height; on other platforms it
                // asks for a large one. A spacing of 20 separates the two options.
                EStackLayout middleLayout = new EStackLayout()
                {
                    Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = Device.RuntimePlatform == "Android"
                                         ? AppInfo.Material.Size.CellHeightMedium
                                         : AppInfo.Material.Size.CellHeightLarge,
                    Spacing = 20


                };

                // A button that is not added still exists and still gets its handler in
                // InitBindings, but it cannot be tapped because it is never shown.
                if (ViewModel.CanCreateToolsAndEquipment)
                {
                    middleLayout.Children.Add(_toolsEquipment);
                }
                if (ViewModel.CanCreateMaterialsAndConsumables)
                {
                    middleLayout.Children.Add(_materialsConsumables);
                }

                // The bottom padding adds a medium cell height to the small padding, which keeps
                // clear space below the options.
                _pageLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 10,
                    Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingSmall + AppInfo.Material.Size.CellHeightMedium),

                    Children =
                    {
                        topLayout,
                        middleLayout,
                    },
                };
                page.Children.Add(_pageLayout);
            }
            else if (_pageType == NewItemPageType.TrackingMethod)
            {
                // The header text is fixed to Tools & Equipment because, in this file, the
                // tracking step opens only from the Tools & Equipment choice. Materials go
                // straight to the category page.
                _wizardLabel = new ELabel(false, false)
                {
                    Text = $"Tools & Equipment",
                    HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = AppInfo.Material.Colour.SecondaryDark,

                };
                
                EStackLayout headerLayout = new EStackLayout()
                {
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Start,
                        Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                        Children = { _wizardLabel },
                    };
                
                BoxView lineBorder = new BoxView
                {
                    Color = AppInfo.Material.Colour.SecondaryBackground,
                    HeightRequest = 2,
                    WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width
                };


                EStackLayout topLayout = MethodHelper.WizardLayout("Choose Tracking Method",
                    "Will this item be tracked by Quantity or will each item have an Unique ID?",
                    AppInfo.Material.Size.CellHeightLarge, false);

                _trackQuantity = new CustomRadioButton() { Text = "Track by Quantity" };
                _trackQuantity.TextColor = AppInfo.Material.Colour.ComplimentaryColour;
                _trackQuantity.FontSize = AppInfo.Material.Font.Large;

                _trackUnique = new CustomRadioButton() { Text = "Track by Unique ID" };
                _trackUnique.TextColor = AppInfo.Material.Colour.ComplimentaryColour;
                _trackUnique.FontSize = AppInfo.Material.Font.Large;


                EStackLayout middleLayout = new EStackLayout()
                {
                    Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = Device.RuntimePlatform == "Android"
                                         ? AppInfo.Material.Size.CellHeightMedium
                                         : AppInfo.Material.Size.CellHeightLarge,
                    Spacing = 20,

                    Children = { _trackQuantity, _trackUnique },
                };


                _pageLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 10,
                    Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, AppInfo.Material.Size.PaddingSmall + AppInfo.Material.Size.CellHeightMedium),

                    Children =
                    {
                        topLayout,
                        middleLayout,
                    },
                };
                // Children stack in the order they are added: header, then divider, then the
                // question with its options.
                page.Children.Add(headerLayout);
                page.Children.Add(lineBorder);
                page.Children.Add(_pageLayout);
            }

            Content = page;
        }


        
        protected override void InitBindings()
        {
            if (_pageType == NewItemPageType.ItemType)
            {
                // Each handler acts only when Checked becomes true. Unchecking the buttons in
                // OnAppearing also raises CheckedChanged, but the handler then does nothing.
                _toolsEquipment.CheckedChanged += async (s, e) =>
                  {
                      if (_toolsEquipment.Checked)
                      {
                          // Tools & Equipment is recorded as UniqueItem at this point, and the
                          // tracking step may change it to QuantityItem. The tracking page then
                          // opens with the same draft.
                          ViewModel.SetItemTypeProperty(ItemType.UniqueItem);

                          // If navigation is not available, the value has already been written to
                          // the view model, but no page is pushed.
                          if (AppInfo.IsNavigationAvailable())
                          {
                              await NavigateTo(new CreateToolTypePage(NewItemPageType.TrackingMethod, ViewModel.CreateItem), false, true);

                              AppInfo.FinishedNavProcess();
                          }
                      }
                  };

                _materialsConsumables.CheckedChanged += async (s, e) =>
                {
                    if (_materialsConsumables.Checked)
                    {
                        // Materials get both item type and tracking set to MaterialItem, which
                        // skips the tracking step and goes straight to the category page.
                        ViewModel.SetItemTypeProperty(ItemType.MaterialItem);
                        ViewModel.SetTrackingProperty(ItemTracking.MaterialItem);

                        if (AppInfo.IsNavigationAvailable())
                        {
                            await NavigateTo(new CreateToolCategoryPage(ViewModel.CreateItem), false, true);

                            AppInfo.FinishedNavProcess();

                        }
                    }
                };
            }

            if (_pageType == NewItemPageType.TrackingMethod)
            {
                _trackQuantity.CheckedChanged += async (s, e) =>
                {
                    if (_trackQuantity.Checked)
                    {
                        ViewModel.SetTrackingProperty(ItemTracking.QuantityItem);

                        // For example, coming from Tools & Equipment the type is UniqueItem, so
                        // choosing quantity switches it to QuantityItem. Any other type that is
                        // already set is left as it is.
                        if (ViewModel.CreateItem.ItemTypeEnum == ItemType.UniqueItem)
                        {
                            ViewModel.SetItemTypeProperty(ItemType.QuantityItem);
                        }

                        if (AppInfo.IsNavigationAvailable())
                        {
                            await NavigateTo(new CreateToolCategoryPage(ViewModel.CreateItem), false, true);

                            AppInfo.FinishedNavProcess();

                        }
                    }
                };
                _trackUnique.CheckedChanged += async (s, e) =>
                {
                    if (_trackUnique.Checked)
                    {
                        // Unique tracking sets both values to UniqueItem, so they agree even if
                        // the draft arrived with another item type.
                        ViewModel.SetItemTypeProperty(ItemType.UniqueItem);
                        ViewModel.SetTrackingProperty(ItemTracking.UniqueItem);

                        if (AppInfo.IsNavigationAvailable())
                        {
                            await NavigateTo(new CreateToolCategoryPage(ViewModel.CreateItem), false,true);

                            AppInfo.FinishedNavProcess();

                        }
                    }
                };
            }
        }

        protected override void OnAppearing()
        {
            // Both buttons are cleared each time the page shows, for example after returning from
            // the next step. This resets the choice, so a later selection again changes Checked to
            // true, the only state the handlers act on.
            if (_pageType == NewItemPageType.ItemType)
            {
                _materialsConsumables.Checked = false;
                _toolsEquipment.Checked = false;
            }

            if (_pageType == NewItemPageType.TrackingMethod)
            {
                _trackQuantity.Checked= false;
                _trackUnique.Checked = false;
            }
            base.OnAppearing();
        }
    }
}
