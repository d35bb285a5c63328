/*
 * Shows a menu of icon cards for inventory counting and sends a tap on a card to the matching
 * page. InitVisual builds one list inside a stack. InitBindings fills that list from the view
 * model's CardCells and handles selection. GotoItem matches the tapped card's Title against three
 * fixed captions. Each route logs the click, needs an internet connection and available
 * navigation, then navigates and calls FinishedNavProcess.
 */
using System;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class CountInventoryHomePage : BasePage
    {
        private EListView _listView;

        /// <summary>
        /// Null when the BindingContext is not a CountInventoryHomeViewModel; Init sets that
        /// context.
        /// </summary>
        private CountInventoryHomeViewModel ViewModel => BindingContext as CountInventoryHomeViewModel;

        public CountInventoryHomePage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CountInventoryHomeViewModel();
        }

        protected override void InitVisual()
        {
            BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(typeof(IconCardViewCell)),
                SeparatorVisibility = SeparatorVisibility.None
            };

            Content = new EStackLayout
            {
                Children =
                {
                    _listView
                }
            };
        }

        protected override void InitBindings()
        {
            // The binding path is the string "CardCells", resolved against the BindingContext, so
            // it must match the view model's property name.
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ViewModel.CardCells));

            _listView.ItemSelected += (sender, args) =>
            {
                // Only IconCardViewCellModel items navigate. Clearing SelectedItem below raises
                // ItemSelected again with a null item, which this type test filters out, and it
                // lets the same card be tapped twice in a row.
                if (((ListView)sender).SelectedItem is IconCardViewCellModel item)
                {
                    GotoItem(item);
                }

                ((ListView)sender).SelectedItem = null;
            };
        }

        private async void GotoItem(IconCardViewCellModel item)
        {
            // Routing depends on the exact Title text. A card whose Title matches none of the
            // three cases does nothing, and changing a card's Title stops its route without any
            // error.
            switch (item.Title)
            {
                case "My Open Tickets":
                    ViewModel.LogAction(LogActionType.Clicked, "My Open Tickets");
                    if (ViewModel.HasInternetConnection)
                    {
                        // While navigation is unavailable the tap is dropped, not queued.
                        // FinishedNavProcess is called only after a navigation that actually
                        // started.
                        if (!AppInfo.IsNavigationAvailable())
                        {
                            // do nothing, busy navigating
                        }
                        else
                        {
                            await NavigateTo(new VerifyTicketListingPage(true), false, true);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        OnConnectionNotFound();
                    }
                    break;
                case "Count Location or Employee":
                    ViewModel.LogAction(LogActionType.Clicked,"Count Location or Employee");
                    if (!ViewModel.HasInternetConnection)
                    {
                        OnConnectionNotFound();
                    }
                    else if (!AppInfo.IsNavigationAvailable())
                    {
                        // do nothing, busy navigating
                    }
                    else
                    {
                        await NavigateTo(new LocationSearchPage(true, false, false), false, true);
                        AppInfo.FinishedNavProcess();
                    }

                    break;
                case "Create New Count Ticket":
                    ViewModel.LogAction(LogActionType.Clicked,"Create New Count Ticket");
                    if (!ViewModel.HasInternetConnection)
                    {
                        OnConnectionNotFound();
                    }
                    else if (!AppInfo.IsNavigationAvailable())
                    {
                        // do nothing, busy navigating
                    }
                    else
                    {
                        await NavigateTo(new CreateCountInventoryPage(), false, true);
                        AppInfo.FinishedNavProcess();
                    }

                    break;
            }
        }
    }
}
