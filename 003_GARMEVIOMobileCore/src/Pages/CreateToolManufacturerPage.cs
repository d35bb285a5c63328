/*
 * A wizard step in which the user chooses the manufacturer of the item being created. A
 * CreateToolStageViewModel for the Manufacturer stage wraps the ModelDataModel passed in, and its
 * WizardLabelText titles the page. Tapping the manufacturer label opens a listing page for
 * manufacturers. Each selection records the manufacturer on the shared CreateItem and navigates to
 * the model page with it.
 */
using System.Linq;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class CreateToolManufacturerPage : BasePage
    {
        /// <summary>
        /// The item used to create a new item.
        /// Used to capture the item type and manufacturer
        /// </summary>
        private readonly ModelDataModel _createItem;

        private EStackLayout _pageLayout;
        private SelectorLayout _listingSelector;

        private ELabel _wizardLabel;
        private ELabel _manufacturerLabel;

        private CreateToolStageViewModel ViewModel => BindingContext as CreateToolStageViewModel;

        public CreateToolManufacturerPage(ModelDataModel createItem)
        {
            // Must be assigned before Init runs, because Init creates the view model from it.
            _createItem = createItem;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolStageViewModel(CreateToolType.Manufacturer, _createItem);
        }

        protected override void InitVisual()
        {
            // Step Title
            _wizardLabel = new ELabel(false)
            {
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark
            };

            // Step content
            var wizardLayout = MethodHelper.WizardLayout("Choose Manufacturer", "Choosing the correct manufacturer is critical when ordering accessories, repair parts and when servicing the item.\n\n"
                                                                + "However, you can create a “Generic” manufacturer for items where a specific manufacturer is not critical.", AppInfo.Material.Size.CellEditorHeight);
            // The same structural lookup as the category and description steps: the ELabel that is
            // the last child of the first EStackLayout in the wizard layout.
            _manufacturerLabel = (wizardLayout.Children.First() as EStackLayout).Children.Last() as ELabel;

            // Search layout
            _listingSelector = new SelectorLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = AppInfo.Material.Size.CellHeightMedium
            };

            // Main Content
            var mainStackLayout = new EStackLayout()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge,
                    AppInfo.Material.Size.PaddingSmall), 
                Children =
                {
                    _wizardLabel,
                }
            };
            // Two units high and as wide as the screen, separating the step title from the step
            // content.
            var boxView = new BoxView
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
            };

            // Bottom padding is the small padding plus one medium cell height. Spacing 0 places
            // the description block directly above the selector.
            _pageLayout = new EStackLayout
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 0,
                    Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, AppInfo.Material.Size.PaddingSmall + AppInfo.Material.Size.CellHeightMedium),
                    Children =
                    {
                        wizardLayout,
                        _listingSelector
                    }
                };

            // Fixed to the screen height. The children are the title stack, the divider and the
            // step content, in that order.
            var content = new EStackLayout
            {
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
                Children = {mainStackLayout, boxView, _pageLayout}
            };

            Content = content;
        }



        protected override void InitBindings()
        {
            _wizardLabel.SetBinding(Controls.ELabel.TextProperty, nameof(ViewModel.WizardLabelText));

            _manufacturerLabel.Clicked += async (sender, args) =>
            {
                // Taps are ignored while navigation is unavailable. FinishedNavProcess below is
                // reached only after the listing page has been pushed.
                if (!AppInfo.IsNavigationAvailable()) return;

                // Unlike the category and description steps, no ItemTypeCharacter or
                // TrackingMethodCharacter argument is passed to the listing page.
                var createToolListCategory =
                    new CreateToolStageListingPage(CreateToolType.Manufacturer, ViewModel.CreateItem);
                await NavigateTo(createToolListCategory);

                // Attached after the listing page is pushed. Every selection overwrites the
                // manufacturer on CreateItem before the model page opens.
                createToolListCategory.SelectedCreateItem += async (s, e) =>
                {

                    ViewModel.SetManufacturerProperty(e.Id, e.Name);

                    await NavigateTo(new CreateToolModelPage(ViewModel.CreateItem), false, true);
                };

                AppInfo.FinishedNavProcess();
            };
        }
    }
}
