/*
 * A wizard step in which the user picks a description for the item being created. After that, a
 * model or a set of attributes is created and the user moves on to a more-information page. A
 * CreateToolStageViewModel for the Description stage wraps the ModelDataModel handed in, and its
 * WizardLabelText titles the page. After a description is chosen, the item's tracking method picks
 * the path: unique items create a new model and pass its id on, and other items create attributes
 * for a quantity model and pass those on. A failure shows an error alert and does not navigate.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class CreateToolDescriptionPage : BasePage
    {
        /// <summary>
        /// The item used to create a new item.
        /// Used to capture the item type and manufacturer
        /// </summary>
        private readonly ModelDataModel _createItem;

        private EStackLayout _pageLayout;
        private SelectorLayout _listingSelector;

        private ELabel _wizardLabel;
        private ELabel _descriptionLabel;

        private CreateToolStageViewModel ViewModel => BindingContext as CreateToolStageViewModel;

        public CreateToolDescriptionPage(ModelDataModel createItem)
        {
            // Must be set before Init runs, since Init builds the view model from it.
            _createItem = createItem;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolStageViewModel(CreateToolType.Description, _createItem);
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
            var wizardLayout = MethodHelper.WizardLayout("Your Description", "Your new model will need a description.\n\n" +
                                                                             "You can create a new description for this model or use an existing one. If this " +
                                                                             "item is similar to the other models you already have, you may want to choose an " +
                                                                             "existing description. This will make it easier for others to request this item. e.g " +
                                                                             "Cordless Drill, 3/8”", AppInfo.Material.Size.CellEditorHeight);
            // The description label is found by structure: the wizard layout's first child, cast
            // to EStackLayout, then that stack's last child, cast to ELabel. A change in what
            // WizardLayout returns breaks this lookup.
            _descriptionLabel = (wizardLayout.Children.First() as EStackLayout).Children.Last() as ELabel;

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
            // A divider 2 units high across the full screen width, placed between the step title
            // and the content.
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

            // Fixed to the screen height. The children are title, divider and step content, in
            // that order.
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

            _descriptionLabel.Clicked += async (sender, args) =>
            {
                if (!AppInfo.IsNavigationAvailable()) return;

                // The listing page is given the item's TrackingMethodCharacter, whereas the
                // category step passes ItemTypeCharacter.
                var createToolListCategory =
                    new CreateToolStageListingPage(CreateToolType.Description, ViewModel.CreateItem, ViewModel.CreateItem.TrackingMethodCharacter);
                // The SelectedCreateItem handler below is attached only after this await returns.
                await NavigateTo(createToolListCategory);

                createToolListCategory.SelectedCreateItem += async (s, e) =>
                {

                    ViewModel.SetDescriptionProperty(e.Id, e.Name);

                    // Only UniqueItem takes the model-creation path; every other tracking method
                    // goes to the quantity-attributes branch.
                    if (ViewModel.CreateItem.ItemTrackingMethod == GARMEVIO.Mobile.Core.ViewModels.ItemTracking.UniqueItem)
                    {

                        // A null result means the model was not created; the error alert below is
                        // shown and no navigation happens.
                        Guid? modelId = await ViewModel.CreateNewModel();

                        //Setup resulted in model being successfully created for unique item.
                        if (modelId != null)
                        {
                            //prepare for attributes screen
                            
                            ShowAlert(
                              "We just need some basic information before tracking this item.",
                              "Almost there..."
                            );
                            // The null check above lets the nullable id be unwrapped. The
                            // more-info page receives the tracking method, this model id, false
                            // and the item's LinkTag.
                            await NavigateTo(new CreateToolMoreInfoPage(ViewModel.CreateItem.ItemTrackingMethod, (Guid)modelId, false, ViewModel.CreateItem.LinkTag), false, true);
                        }
                        else
                        {
                           ShowAlert("Unable to create model, please try again", "Error");
                        }
                    }
                    else
                    {
                        //Check for existing attributes for quantity items
                        var newAttribute = await ViewModel.CreateAttributesForQuantityModel();
                        //Setup resulted in existing attributes for quantity model
                        if (newAttribute != null)
                        {
                            //prepare for attributes screen
                            ShowAlert(
                              "We just need some basic information before tracking this item.",
                              "Almost there..."
                            );
                            // For quantity items the more-info page gets the item type in place of
                            // a model id, plus the attributes just created.
                            await NavigateTo(new CreateToolMoreInfoPage(ViewModel.CreateItem.ItemTrackingMethod, ViewModel.CreateItem.ItemTypeEnum, newAttribute), false, true);

                        }
                        else
                        {
                            // A null attribute result ends the selection with this alert and no
                            // navigation.
                            ShowAlert("Unable to create new attributes, please try again", "Error");
                        }

                    }
                };

                // Reached once the listing page has been pushed. The selection handler runs later
                // and does not call FinishedNavProcess itself.
                AppInfo.FinishedNavProcess();
            };
        }
    }
}
