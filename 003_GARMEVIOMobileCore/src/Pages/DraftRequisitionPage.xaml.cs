/*
 * Code-behind for a requisition draft form that binds to the helper's view model and turns focus
 * on certain entries into navigation to a search page or a date picker. Each focus handler pushes
 * a listing page, subscribes a callback to its selection event, and that callback passes the
 * chosen item to a matching ViewModel update method. The collaboration message box drives an
 * @mention suggestion list over the view model's employees. A flag shared between the text-changed
 * and item-tapped handlers controls that list: typing '@' turns it on and tapping a user turns it
 * off.
 */
using System;
using System.Linq;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared.Dto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DraftRequisitionPage
    {
        /// <summary>
        /// Supplies the view model at construction and handles the toolbar, Next and Cancel actions
        /// for this page.
        /// </summary>
        readonly RequisitionsHelper _helper;

        /// <summary>
        /// Set when the text ends with '@' and cleared only in UserListView_OnItemTapped, so every
        /// later keystroke keeps filtering suggestions until a user is tapped.
        /// </summary>
        private bool isMentionKeyworkEntered;

        /// <summary>
        /// Yields null if BindingContext is not a DraftRequisitionViewModel, and the handlers below
        /// use it without a null check.
        /// </summary>
        private DraftRequisitionViewModel ViewModel => BindingContext as DraftRequisitionViewModel;

        public DraftRequisitionPage(RequisitionsHelper helper)
        {
            InitializeComponent();
            
            this._helper = helper;
            // BindingContext must be set before the next line, because ViewModel reads it; the
            // suggestion list starts out showing every employee.
            BindingContext = _helper.ViewModel;
            userListView.ItemsSource = ViewModel.Employees;
        }

        void ShowSubmitToLocationSearch(Action<ItemSelectedEventArgs> onSelected)
        {
            AppInfo.TryNavigation(async () =>
            {
                var locationSearch = new LocationSearchPage(false, false, true) { Title = "Submit To" };
                // The callback runs each time this page instance raises ItemSelected, and the
                // subscription lasts as long as that page.
                locationSearch.ItemSelected += (_, args) => onSelected?.Invoke(args);
                await Navigation.PushAsync(locationSearch);
            });
        }

        void ShowRequestForLocationSearch(Action<ItemSelectedEventArgs> onSelected)
        {
            AppInfo.TryNavigation(async () =>
            {
                var locationSearch = new LocationSearchPage(false, false, false) { Title = "Requesting For" };
                locationSearch.ItemSelected += (_, args) => onSelected?.Invoke(args);
                await Navigation.PushAsync(locationSearch);
            });
        }

        void ShowCostCenterSearch(Action<SelectedCostItemEventArgs> onSelected)
        {
            AppInfo.TryNavigation(async () =>
            {
                var costSearch = new CostCenterListingPage();
                costSearch.SelectedCostItem += (_, args) => onSelected?.Invoke(args);
                await Navigation.PushAsync(costSearch);
            });
        }

        void ShowCostCodeSearch(Action<SelectedCostItemEventArgs> onSelected)
        {
            AppInfo.TryNavigation(async () =>
            {
                // Builds the cost-code listing from the selected cost-center model when there is
                // one, otherwise from the cost-center id alone.
                var listing = ViewModel.CostCenterModel != null
                    ? new CostCodeListingPage(ViewModel.CostCenterModel)
                    : new CostCodeListingPage(ViewModel.CostCenterId);
                listing.SelectedCostItem += (_, args) => onSelected?.Invoke(args);
                await Navigation.PushAsync(listing);
            });
        }

        void SelectSubmitTo(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                // On Android the entry is made read-only only while the search is started, and it
                // is editable again as soon as that call returns, before any selection arrives.
                if (isAndroid) entry.IsReadOnly = true;

                ShowSubmitToLocationSearch(args =>
                {
                    ViewModel.UpdateSubmitTo(args);
                });
                if (isAndroid) entry.IsReadOnly = false;
            }
        }

        void SelectRequestFor(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid) entry.IsReadOnly = true;
                // The async lambda is accepted as an Action, so UpdateRequestFor is awaited inside
                // the callback and not by the page raising the event.
                ShowRequestForLocationSearch(async args =>
                {
                    await ViewModel.UpdateRequestFor(args);
                });
                if (isAndroid) entry.IsReadOnly = false;
            }
        }

        void SelectNeededBy(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid) entry.IsReadOnly = true;
                // The picker work is queued on the main thread, so the read-only flag below is
                // reset before this block runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!ViewModel.NeededByDate.HasValue)
                    {
                        // An empty needed-by date defaults to the current time, so the picker
                        // opens on today rather than on its own default date.
                        ViewModel.NeededByDate = DateTime.Now;
                    }
                    NeededByDatePicker.Date = ViewModel.NeededByDate.Value;
                    NeededByDatePicker.Focus();
                });
                if (isAndroid) entry.IsReadOnly = false;
            }
        }

        void SelectCostCenter(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid) entry.IsReadOnly = true;

                ShowCostCenterSearch(args =>
                {
                    ViewModel.UpdateCostCenter(args);
                });
                if (isAndroid) entry.IsReadOnly = false;
            }
        }

        void SelectCostCode(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid) entry.IsReadOnly = true;

                ShowCostCodeSearch(args =>
                {
                    ViewModel.UpdateCostCode(args);
                });
                if (isAndroid) entry.IsReadOnly = false;
            }
        }

        void NeededByDatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Writes the picked date back to the view model, which completes the round trip that
            // SelectNeededBy starts.
            ViewModel.NeededByDate = e.NewDate;
        }

        async void ToolbarItemClicked(object sender, EventArgs e)
        {
            await _helper.ShowActionsActionSheet(this);
        }

        void NextClicked(object sender, EventArgs e)
        {
            _helper.NavigateNextButton(this);
        }

        async void CancelClicked(object sender, EventArgs e)
        {
            await RequisitionsHelper.CancelClicked(this);
        }

        private void CollaborationMessage_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the box hides the suggestions and returns early, but the mention flag keeps
            // its value.
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                userListViewLayout.IsVisible = false;
                return;
            }
            else if (e.NewTextValue.Last() == '@')
            {
                isMentionKeyworkEntered = true;
            }

            if (isMentionKeyworkEntered)
            {
                // Worked example: with "Hi @jo" the last '@' is at index 3, so searchText is "jo".
                // That matches an employee named "John Doe" through the lowercased full name, or
                // any employee whose email contains "jo".
                int lastIndex = e.NewTextValue.LastIndexOf('@');
                if (lastIndex > -1)
                {
                    var searchText = e.NewTextValue.Substring(lastIndex + 1);
                    var users = ViewModel.Employees;
                    // Typing '@' alone leaves searchText empty, so the full employee list is
                    // shown.
                    if (!string.IsNullOrEmpty(searchText))
                    {
                        users = users.Where(i => (i.FirstName.ToLower() + " " + i.LastName.ToLower()).Contains(searchText?.ToLower()) || i.Email.ToLower().Contains(searchText.ToLower())).ToList();
                    }
                    userListViewLayout.IsVisible = true;
                    userListView.BeginRefresh();
                    // When nothing matches, the list is hidden but the flag stays set, so deleting
                    // characters can bring suggestions back.
                    if (users.Count() == 0)
                    {
                        userListViewLayout.IsVisible = false;
                    }
                    else
                    {
                        userListView.ItemsSource = users;
                        userListViewLayout.Focus();
                    }
                    userListView.EndRefresh();
                }
                else
                {
                    userListViewLayout.IsVisible = false;
                }
            }
            else
            {
                userListViewLayout.IsVisible = false;
            }
        }

        private void UserListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is UserDto item)
            {
                // The tapped name replaces everything after the last '@'. Example: "Hi @jo" plus a
                // tap on John Doe gives "Hi @John Doe", and that user is recorded in
                // mentionedUsers.
                var message = ViewModel.CollaborationMessage;
                var name = item.FirstName + " " + item.LastName;
                int lastIndex = message.LastIndexOf('@');
                if (lastIndex > -1)
                {
                    ViewModel.CollaborationMessage = message.Substring(0, lastIndex + 1) + name;
                    userListViewLayout.IsVisible = false;
                    isMentionKeyworkEntered = false;
                    ViewModel.mentionedUsers.Add(item);
                }
                else
                {
                    userListViewLayout.IsVisible = false;
                    isMentionKeyworkEntered = false;
                }
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
