/*
 * Shows the items of one verify ticket, refreshed on pull, on each appearance, and when the
 * Show/Hide Verified segment changes. The constructor stores the ticket id, create flag, number
 * and assignee, and Init passes them to the view model. A tapped quantity item (an
 * ExpandedCardViewCellModel) goes through a quantity prompt that updates both the view model and
 * the cell. Any other tapped item is handed to the view model's UniqueItemOnTapped. View model
 * events raise toasts or open the audit page, and the DONE toolbar item pops back to
 * VerifyHomePage.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using XLabs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages.Verify;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class VerifyTicketContentPage : BasePage
    {
        private readonly Guid _id;
        private readonly bool _createTicket;
        private readonly string _number;
        private readonly string _assignedTo;

        private ESegmentControl _statusPicker;
        private EListView _listView;
        private ESearchBar _searchBar;

        public VerifyTicketContentPage(
            Guid id,
            bool createTicket = true,
            string number = null,
            string assignedTo = null)
        {
            // These are assigned before InitBase runs because Init reads them to construct the
            // view model.
            _id = id;
            _createTicket = createTicket;
            _number = number;
            _assignedTo = assignedTo;

            InitBase();

            // Runs on every appearance, including when the user returns from an audit page, so the
            // list is reloaded and can scroll back to the last item opened.
            Appearing += OnPageAppearing;
        }

        private VerifyTicketContentViewModel ViewModel => BindingContext as VerifyTicketContentViewModel;

        public override void Init()
        {
            BindingContext = new VerifyTicketContentViewModel(_id, _createTicket, _number, _assignedTo);
        }

        protected override void InitVisual()
        {
            AddToolbarItem("DONE", "", true, async () => await ReturnToVerifyHome());

            _searchBar = new ESearchBar();

            _statusPicker = new ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand
            };

            // The order of the segments matters: index 0 is "Show Verified" and index 1 is "Hide
            // Verified", which the handler checks with e == 1.
            _statusPicker.AddSegment("Show Verified", true);
            _statusPicker.AddSegment("Hide Verified", true);

            _searchBar.Placeholder = "Search Verify Ticket";

            // CountTemplateSelector chooses the cell template for each item, and pull-to-refresh
            // is handled by the Refreshing event in InitBindings.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new CountTemplateSelector(),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true
            };

            Content = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall, 0, 0),
                Children = { _statusPicker, _listView }
            };
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(VerifyTicketContentViewModel.Items));

            // Event for when cell is selected
            _listView.ItemSelected += async (sender, e) =>
            {
                if (((ListView)sender).SelectedItem is CardViewCellModel itemTapped)
                {
                    ViewModel.LogAction(
                        LogActionType.ItemSelect,
                        $"Item: {itemTapped.Title}, ID: {itemTapped.Id}");

                    // Expanded cards are treated as quantity items and go through the prompt.
                    // Every other card is treated as a unique item and handled by the view model.
                    if (itemTapped is ExpandedCardViewCellModel)
                    {
                        await UpdateQuantityItem(itemTapped as ExpandedCardViewCellModel);
                    }
                    else
                    {
                        await ViewModel.UniqueItemOnTapped(itemTapped);
                    }
                }

                ((ListView)sender).SelectedItem = null;
            };

            // IsRefreshing is set back to false only after the reload is awaited, which stops the
            // pull-to-refresh spinner.
            _listView.Refreshing += async (sender, args) =>
            {
                await ViewModel.Refresh();
                _listView.IsRefreshing = false;
            };

            _statusPicker.SelectedSegmentChanged += async (s, e) =>
            {
                // Selecting segment 1 ("Hide Verified") sets the filter, segment 0 clears it, and
                // the list is reloaded with the new filter.
                ViewModel.FilterHideVerified = e == 1;

                await ViewModel.Refresh();
            };

            // For a new ticket, SetupTicket starts creating the ticket on the server side as soon
            // as the bindings are wired. It is not awaited here.
            if (ViewModel.NewTicket)
            {
                SetupTicket();
            }

            ViewModel.ItemVerified += (s, e) =>
            {
                // The verified message comes from the view model, while the unverified toast uses
                // fixed text.
                ShowToast(ViewModel.VerifiedToast, "Item Verified");
            };

            ViewModel.ItemUnverified += (s, e) =>
            {
                ShowToast("Item has been successfully unverified", "Item Unverified");
            };

            ViewModel.UniqueItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // Opens the audit page with the ticket id, the event's value and id, the item
                    // type and the assignee this page was built with.
                    await NavigateTo(
                        new VerifyAuditPage(
                            ViewModel.TicketId,
                            e.Value,
                            e.Id,
                            ItemType.UniqueItem,
                            _assignedTo),
                        false);
                    AppInfo.FinishedNavProcess();
                }
            };

            ViewModel.QuantityItemInfoClicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await NavigateTo(
                        new VerifyAuditPage(
                            ViewModel.TicketId,
                            e.Value,
                            e.Id,
                            ItemType.QuantityItem,
                            _assignedTo),
                        false);
                    AppInfo.FinishedNavProcess();
                }
            };
        }

        /// <summary>
        /// The toast waits for CreateTicket so that TicketNumber already holds the new ticket's
        /// number.
        /// </summary>
        private async void SetupTicket()
        {
            await ViewModel.CreateTicket();
            ShowToast($"Created Ticket #{ViewModel.TicketNumber}", "You can return to this ticket via Browse Tickets");
        }

        private async void OnPageAppearing(object sender, EventArgs e)
        {
            // Skips the reload while the view model reports it is busy, so an appearance does not
            // start a second load on top of one in progress.
            if (!ViewModel.IsBusy)
            {
                await ViewModel.Refresh();
            }

            // Scrolls back to the item whose detail page was last opened, then clears the id so
            // later appearances do not scroll again.
            if (ViewModel.LastDetailItemId is Guid itemId)
            {
                ScrollToItem(itemId);

                ViewModel.LastDetailItemId = null;
            }
        }

        private async System.Threading.Tasks.Task UpdateQuantityItem(ExpandedCardViewCellModel model)
        {
            // Takes the text after the first colon in Detail, for example "A:B" gives "B". A
            // Detail with no colon throws here.
            var detail = model.Detail.Split(':')[1];
            var quantityResult = await QuantityPromptHelper.GetQuantity(
                this,
                1,
                0,
                AppInfo.MaximumQuantity,
                null,
                detail,
                model.Title);

            if (quantityResult.OkPressed)
            {
                var quantity = quantityResult.Value;
                // Entering 0 means accepting the current count as final after confirmation. A
                // count below 1, or one that fails to parse, is sent as an update of 0 marked
                // verified. Otherwise the item is simply marked verified.
                if (quantity == 0)
                {
                    var message = $"Expected quantity = {model.LeftAmount}\nCounted quantity = {model.RightAmount}.\n\nThis will report {model.RightAmount} verified.";
                    var result = await DisplayAlert("Are you sure?", message, "OK", "Cancel");

                    if (result)
                    {
                        int.TryParse(model.RightAmount, out var counted);

                        if (counted < 1)
                        {
                            await ViewModel.UpdateQuantityItem(0, model, true);
                        }
                        else
                        {
                            await ViewModel.MarkQuantityItemVerified(model);
                        }
                        model.IsVerified = true;
                    }
                }
                else
                {
                    // Adds the entered amount to the counted amount and compares the sum with the
                    // expected amount. For example, with expected 10 and counted 4, entering 3
                    // gives a total of 7, which is not verified, while entering 6 gives 10, which
                    // is verified. int.Parse throws if either amount is not a whole number.
                    var expected = int.Parse(model.LeftAmount);
                    var total = int.Parse(model.RightAmount) + quantity;
                    var isVerified = total >= expected;

                    await ViewModel.UpdateQuantityItem(quantity, model, isVerified);
                    // The cell is updated only after the view model call returns, so the displayed
                    // count matches what was sent.
                    model.RightAmount = total.ToString();
                    model.IsVerified = total >= expected;
                }
            }
        } 

        private void ScrollToItem(Guid itemId)
        {
            // Matches by Id, and does nothing if the item is no longer in the current, possibly
            // filtered, list.
            var item = ViewModel.Items.FirstOrDefault(i => i.Id == itemId);
            if (item != null)
            {
                _listView.ScrollTo(item, ScrollToPosition.Start, false);
            }
        }
    
        private async System.Threading.Tasks.Task ReturnToVerifyHome()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Pops the stack back to VerifyHomePage, guarded by the same navigation flag used
                // for the forward pushes.
                await PopToPage(typeof(VerifyHomePage));
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
