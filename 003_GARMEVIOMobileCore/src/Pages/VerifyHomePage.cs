/*
 * Shows a list of icon cards and sends each tap to one of three verify pages. Init creates the
 * view model. InitVisual builds a list view with no separators, and InitBindings binds that list
 * to the view model's Cards. When a card is selected, the selection is cleared and GotoItem
 * chooses a destination by the card's title. GotoItem logs the click and checks the connection. It
 * pushes the page only if AppInfo reports that navigation is available, and it calls
 * FinishedNavProcess after the push completes.
 */
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class VerifyHomePage : BasePage
    {
        private EListView _listView;

        /// <summary>
        /// Null until Init assigns a VerifyHomeViewModel to BindingContext, or whenever the context
        /// is some other type.
        /// </summary>
        private VerifyHomeViewModel ViewModel => BindingContext as VerifyHomeViewModel;

        public VerifyHomePage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new VerifyHomeViewModel();
        }

        protected override void InitVisual()
        {
            BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(IconCardViewCell)),
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None
            };

            Content = new EStackLayout
            {
                Children = { _listView }
            };
        }

        protected override void InitBindings()
        {
            // Cards is bound by name, so renaming that view model property without updating this
            // line silently leaves the list empty.
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(VerifyHomeViewModel.Cards));

            // Event for when cell is selected
            _listView.ItemSelected += (sender, args) =>
            {
                // Setting SelectedItem back to null below raises ItemSelected again with no item,
                // and this type test makes that second call do nothing. Clearing the selection
                // also lets the same card be tapped twice in a row.
                if (((ListView)sender).SelectedItem is IconCardViewCellModel itemTapped)
                {
                    GotoItem(itemTapped);
                }

                ((ListView)sender).SelectedItem = null;
            };
        }

        /// <summary>
        /// Matches the exact title text of the card, so a card whose title fits none of the cases
        /// is ignored. Each case follows the same steps: it logs first, then shows the
        /// no-connection handler when offline. When online, it navigates only while AppInfo allows
        /// it, and it releases the navigation flag once the await returns.
        /// </summary>
        private async void GotoItem(IconCardViewCellModel item)
        {
            switch (item.Title)
            {
                case "My Open Tickets":
                    ViewModel.LogAction(LogActionType.Clicked, "Verify Ticket Listing");
                    if (ViewModel.HasInternetConnection)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            await NavigateTo(new VerifyTicketListingPage(), false);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        OnConnectionNotFound();
                    }
                    break;
                case "Verify My Tools":
                    ViewModel.LogAction(LogActionType.Clicked, "Verify My Tools");
                    if (ViewModel.HasInternetConnection)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            // Passes an empty id with createTicket set to true, so the content
                            // page starts in its new-ticket mode.
                            await NavigateTo(new VerifyTicketContentPage(System.Guid.Empty, true), false);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        OnConnectionNotFound();
                    }
                    break;
                case "Verify Tools by Location":
                    ViewModel.LogAction(LogActionType.Clicked, "Location Listing");
                    if (ViewModel.HasInternetConnection)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            // The true argument is passed through to LocationListingPage as is.
                            await NavigateTo(new LocationListingPage(true), false);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        OnConnectionNotFound();
                    }
                    break;
            }
        }
    }
}
