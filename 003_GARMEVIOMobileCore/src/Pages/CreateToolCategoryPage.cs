/*
 * A create-tool wizard step in which the user chooses a category for the item being built. The
 * ModelDataModel passed in is wrapped by a CreateToolStageViewModel for the Category stage, and
 * its WizardLabelText is bound to the step title. Tapping the category label opens a listing page
 * that is given the item's ItemTypeCharacter. The chosen entry is stored on the view model, and
 * the wizard moves on to the manufacturer page with the same CreateItem.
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
    public partial class CreateToolCategoryPage : BasePage
    {
        /// <summary>
        /// The item used to create a new item.
        /// Used to capture the item type characteristic
        /// </summary>
        private readonly ModelDataModel _createItem;

        private EStackLayout _pageLayout;
        private SelectorLayout _listingSelector;

        private ELabel _wizardLabel;
        private ELabel _categoryLabel;

        private CreateToolStageViewModel ViewModel => BindingContext as CreateToolStageViewModel;

        public CreateToolCategoryPage(ModelDataModel createItem)
        {
            // Must be assigned before anything calls Init, because Init passes it to the view
            // model.
            _createItem = createItem;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolStageViewModel(CreateToolType.Category, _createItem);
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
            var wizardLayout = MethodHelper.WizardLayout("Choose a Category", "Categories group similar items for searching and reporting.", AppInfo.Material.Size.CellHeightLarge);
            // Relies on the shape of the layout MethodHelper.WizardLayout builds: its first child
            // must be an EStackLayout whose last child is an ELabel. If not, this line throws, or
            // the field stays null and attaching Clicked in InitBindings throws.
            _categoryLabel = (wizardLayout.Children.First() as EStackLayout).Children.Last() as ELabel;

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
            // A bar 2 units high spanning the screen width, placed between the title and the step
            // content.
            var boxView = new BoxView
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
            };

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

            // Fixed to the screen height. The children stack as title, divider and step content.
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
            
            // The tap is ignored while navigation is unavailable.
            _categoryLabel.Clicked += async (sender, args) =>
            {
                if (!AppInfo.IsNavigationAvailable()) return;

                var createToolListCategory =
                    new CreateToolStageListingPage(CreateToolType.Category, ViewModel.CreateItem, ViewModel.CreateItem.ItemTypeCharacter);
                await NavigateTo(createToolListCategory);

                // The handler is attached after NavigateTo returns and stays attached to that
                // listing page. Each selection sets the category on the view model and then
                // navigates to the manufacturer page.
                createToolListCategory.SelectedCreateItem += async (s, e) =>
                {
                    ViewModel.SetCategoryProperty(e.Id, e.Name);
                    await NavigateTo(new CreateToolManufacturerPage(ViewModel.CreateItem), false, true);
                };

                AppInfo.FinishedNavProcess();
            };
        }
    }
}
