/*
 * Builds the "Choose Model" step of a tool-creation wizard: a header label bound to the step view
 * model, an explanatory wizard block whose last label opens a model listing, and a selector row.
 * Tapping that label pushes a listing page. Its SelectedCreateItem event stores the picked model
 * on the view model, and its Closed event decides where to go next: to the model's detail page if
 * the item now has a model, or on to the description step if not. Two flags carry state from the
 * selection event to the close event and are cleared after each close that follows a pick.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CreateToolModelPage : BasePage
    {
        /// <summary>
        /// Item being assembled across the wizard steps; it is handed to the view model in Init,
        /// and the click handlers then reach it through ViewModel.CreateItem.
        /// </summary>
        readonly DataModels.ModelDataModel _createItem;
        EStackLayout _pageLayout;
        SelectorLayout _listingSelector;
        ELabel _wizardLabel;
        /// <summary>
        /// Set only by the listing page's selection event, so closing the listing without picking a
        /// model skips the whole Closed branch.
        /// </summary>
        bool _modelChosen;
        /// <summary>
        /// Cached detail page, kept across picks so the same model does not get a second page built
        /// for it.
        /// </summary>
        ModelDetailPage _modelDetailPage;
        /// <summary>
        /// Keeps a repeated Closed notification from showing a second alert or navigating twice
        /// while the first one is still being awaited.
        /// </summary>
        bool _displayingAlert;
        ELabel _modelLabel;

        CreateToolStageViewModel ViewModel => BindingContext as CreateToolStageViewModel;

        public CreateToolModelPage(DataModels.ModelDataModel createItem)
        {
            _createItem = createItem;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolStageViewModel(CreateToolType.Model, _createItem);
        }

        protected override void InitVisual()
        {
            _wizardLabel = new ELabel()
            {
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark
            };

            var wizardLayout = MethodHelper.WizardLayout("Choose Model", "Choosing the correct models is critical when ordering accessories, repair parts and when servicing the item.\n\nHowever, you can create a “Generic” model for items where a specific model is not critical.", AppInfo.Material.Size.CellEditorHeight);

            // Depends on the child order WizardLayout produces: first child must be an
            // EStackLayout, and that stack's last child is taken as the tappable model label; any
            // other shape leaves the label null or throws here.
            _modelLabel = ((wizardLayout.Children.First() as EStackLayout).Children.Last()) as ELabel;

            _listingSelector = new SelectorLayout()
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = AppInfo.Material.Size.CellHeightMedium
            };

            var titleLayout = new EStackLayout()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall, AppInfo.Material.Size.PaddingLarge, 0),
                Children = { _wizardLabel }
            };

            var whiteSpaceLine = new BoxView()
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,

            };

            _pageLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, AppInfo.Material.Size.PaddingSmall + AppInfo.Material.Size.CellHeightMedium),
                Children =
                {
                    wizardLayout,
                    _listingSelector,
                }
            };

            Content = new EStackLayout()
            {
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
                Children =
                {
                    titleLayout,
                    whiteSpaceLine,
                    _pageLayout
                }
            };
        }

        protected override void InitBindings()
        {
            _wizardLabel.SetBinding(Label.TextProperty, nameof(ViewModel.WizardLabelText));

            _modelLabel.Clicked += async (sender, args) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // A new listing page is built on every tap, so the handlers below are attached
                    // once per listing instance rather than piling up on a shared one.
                    var createToolListCategory = new CreateToolStageListingPage(CreateToolType.Model, ViewModel.CreateItem, ViewModel.CreateItem.TrackingMethodCharacter);
                    await NavigateTo(createToolListCategory, true, true);

                    createToolListCategory.SelectedCreateItem += (s, e) =>
                    {
                        ViewModel.SetModelProperty(e.Id, e.Name);
                        _modelChosen = true;
                    };

                    createToolListCategory.Closed += async (s, e) =>
                    {
                        if (_modelChosen)
                        {
                            if (ViewModel.CreateItem.HasModel)
                            {
                                if (!_displayingAlert)
                                {
                                    _displayingAlert = true;

                                    // The two alerts differ only in the extra tip about the add
                                    // button, which unique-item tracking gets.
                                    if (ViewModel.CreateItem.ItemTrackingMethod == ItemTracking.UniqueItem)
                                    {
                                        await DisplayAlert("Great News!", "We found that model in your system\n\nTip - When you're adding tools to an existing model record, you can go directly to the model record using the Search feature.\n\nAlso, tap the add button below when you're ready to add tools to this model record.", "OK");
                                    }
                                    else
                                    {
                                        await DisplayAlert("Great News!", "We found that model in your system\n\nTip - When you're adding tools to an existing model record, you can go directly to the model record using the Search feature.", "OK");
                                    }

                                    // The detail page is built once and reused on later picks of
                                    // the same model; picking another model builds a new one.
                                    if (_modelDetailPage == null || ((ModelDetailViewModel)_modelDetailPage.BindingContext).ModelId != ViewModel.CreateItem.ModelId)
                                    {
                                        _modelDetailPage = new ModelDetailPage(ViewModel.CreateItem.ModelId.Value, ViewModel.CreateItem.LinkTag);
                                    }

                                    // With a link tag the detail page is pushed on the current
                                    // stack; without one the master page's detail is replaced by a
                                    // fresh navigation stack rooted at the detail page, leaving
                                    // the wizard pages behind.
                                    if (ViewModel.CreateItem.LinkTag != null)
                                    {
                                        await NavigateTo(_modelDetailPage, false, true);
                                    }
                                    else
                                    {
                                        ((MasterPage)Application.Current.MainPage).Detail = new NavPage(_modelDetailPage);
                                    }
                                }
                            }
                            else
                            {
                                // No existing model was found for the pick, so the wizard moves on
                                // to describing the new item.
                                await NavigateTo(new CreateToolDescriptionPage(ViewModel.CreateItem), false, true);
                            }

                            // Both flags are reset together so the next pick starts clean; this
                            // runs only when a model was chosen.
                            _modelChosen = false;
                            _displayingAlert = false;
                        }
                    };

                    // Releases the navigation lock taken by IsNavigationAvailable once the listing
                    // is open and its handlers are attached.
                    AppInfo.FinishedNavProcess();
                }
            };
        }
    }
}
