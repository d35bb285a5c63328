/*
 * Lets the user pick a count location and enter a short summary, then creates a manual count
 * ticket and opens it. The view model's LocationName, SummaryShort, DoneButtonEnabled and
 * SelectedLocationColour drive the controls through bindings. A location comes from a search page
 * or, when the view model reports GPS support, from the device's coordinates. The summary is
 * edited in a prompt dialog and limited to SummaryMaxCharacters. On Done the page creates the
 * ticket, navigates to its content page and then calls RemovePages with this page's type.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class CreateCountInventoryPage : BasePage
    {
        /// <summary>
        /// Enforced in OpenSummaryEdit: a 60-character entry is accepted, while a 61-character
        /// entry brings up an alert and a new prompt.
        /// </summary>
        private const int SummaryMaxCharacters = 60;

        private MultipleLabelLayout _countLocationLayout;
        private MultipleLabelFrameLayout _summaryLayout;
        private EButton _doneButton;

        private CreateCountInventoryViewModel ViewModel => BindingContext as CreateCountInventoryViewModel;

        public CreateCountInventoryPage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateCountInventoryViewModel();
        }

        protected override void InitVisual()
        {
            // ViewModel reads the BindingContext, so Init must have run before this method or this
            // call throws on null.
            var showGPSButton = ViewModel.GetGpsSupportFlag();
            var summaryMargin = new Thickness(0, 0, 0, 0);
            // With the GPS button shown, the summary row gets a right margin of 20; otherwise
            // every margin is 0.
            if (showGPSButton)
            {
                summaryMargin = new Thickness(0, 0, 20, 0);
            }
            
            _countLocationLayout = new MultipleLabelLayout
            {
                LabelText = "Count",
                SelectorVisible = true,
                GPSButtonVisible = showGPSButton,
            };

            _summaryLayout = new MultipleLabelFrameLayout
            {
                LabelText = "Summary",
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                SelectorVisible = true,
                DetailTextColor = AppInfo.Material.Colour.PrimaryDark,
                BoldLabel = FontAttributes.None,
                Margin = summaryMargin,
            };

            _doneButton = new EButton
            {
                Text = "Done",
                BackgroundColor = AppInfo.Material.Colour.Transparent,
                TextColor = AppInfo.Material.Colour.ComplimentaryColour,
                WidthRequest = AppInfo.Material.Size.ButtonWidthSmall,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                HorizontalOptions = LayoutOptions.End
            };

            var box0 = new EBoxView();

            var mainStackLayout = new EStackLayout
            {
                Spacing = 5,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    _countLocationLayout,
                    _summaryLayout,
                    _doneButton,
                    box0
                }
            };

            // The outer height is the sum of a medium cell, a small cell and a medium button
            // height, and the layout sits at the top rather than filling the page.
            Content = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, 0),
                HeightRequest = AppInfo.Material.Size.CellHeightMedium +
                                AppInfo.Material.Size.CellHeightSmall +
                                AppInfo.Material.Size.ButtonHeightMedium,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    mainStackLayout
                }
            };
        }

        protected override void InitBindings()
        {
            _countLocationLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty,
                nameof(ViewModel.LocationName));
            
            _summaryLayout.SetBinding(MultipleLabelFrameLayout.DetailLabelTextProperty,
                nameof(ViewModel.SummaryShort));

            _doneButton.SetBinding(IsEnabledProperty, nameof(ViewModel.DoneButtonEnabled));

            _countLocationLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty,
                nameof(ViewModel.SelectedLocationColour));

            // This handler and the GPS handler both use OnCountLocationSelected, so a location
            // picked either way reaches the view model through UpdateLocation.
            _countLocationLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var locationSearchPage = new LocationSearchPage(false, false, false)
                        {Title = "Select Location"};
                    locationSearchPage.ItemSelected += OnCountLocationSelected;
                    await NavigateTo(locationSearchPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            _summaryLayout.Clicked += async (s, e) =>
            {
                await OpenSummaryEdit(ViewModel.Summary);
            };

            _doneButton.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // The page navigates only when ticket creation returns true. The ticket id,
                    // number and stockpoint flag used below are read from the view model after
                    // that call.
                    if (await ViewModel.CreateManualTicket())
                    {
                        ShowToast($"Created Count Ticket #{ViewModel.TicketNumber}",
                            "You can return to this ticket via Browse Tickets");
                        await NavigateTo(
                            new CountInventoryContentPage(ViewModel.TicketId, ViewModel.IsStockpoint, false,
                                ViewModel.TicketNumber), false, true);
                        // Runs only after the content page has been navigated to.
                        RemovePages(false, typeof(CreateCountInventoryPage));
                    }
                    else
                    {
                        ShowToast("An error occurred", "Unable to create count ticket.");
                    }

                    // Reached on both the success and the error path, matching the availability
                    // check above.
                    AppInfo.FinishedNavProcess();
                }
            };

            _countLocationLayout.GPSClicked += async (s, e) =>
            {
                var locations = await ViewModel.GetLocationUsingGPS();

                // With zero results an alert is shown. Exactly one result is applied directly,
                // with no search page. Two or more open the search page so the user can choose,
                // but only when navigation is available.
                if (locations.Count == 0)
                {
                    await DisplayAlert("Alert", "No locations found at your coordinates", "OK");
                }
                else if (locations.Count == 1)
                {
                    ViewModel.UpdateLocation(locations[0].Id, "L");
                }
                else if (AppInfo.IsNavigationAvailable())
                {
                    var locationSearchPage = new LocationSearchPage(false, false, false)
                        {Title = "Select Location"};
                    locationSearchPage.ItemSelected += OnCountLocationSelected;
                    await NavigateTo(locationSearchPage);
                    AppInfo.FinishedNavProcess();
                }
            };
        }

        /// <summary>
        /// Shows a prompt pre-filled with the given text, and Cancel leaves Summary unchanged. An
        /// over-long entry shows an alert and prompts again by calling itself with the rejected
        /// text, so the user can trim it; a 75-character entry, for example, returns to the prompt
        /// holding those 75 characters.
        /// </summary>
        private async Task OpenSummaryEdit(string summary)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var result =
                    await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.SummaryConfig(summary));

                if (result.Ok)
                {
                    if (result.Text.Length <= SummaryMaxCharacters)
                    {
                        ViewModel.Summary = result.Text;
                    }
                    else
                    {
                        // Called before the alert and before the recursive call, which starts with
                        // its own IsNavigationAvailable check.
                        AppInfo.FinishedNavProcess();
                        await DisplayAlert("Invalid Entry",
                            $"Summary too long; max {SummaryMaxCharacters} characters.", "OK");
                        await OpenSummaryEdit(result.Text);
                    }
                }

                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Passes the selected item's Id and Value unchanged to UpdateLocation.
        /// </summary>
        private void OnCountLocationSelected(object sender, ItemSelectedEventArgs args)
        {
            ViewModel.UpdateLocation(args.Id, args.Value);
        }
    }
}
