/*
 * Posts a collaboration message on a requisition ticket, with @-mentions picked from the view
 * model's Employees. Typing '@' as the last character starts mention mode, and the text after the
 * last '@' filters a suggestion list. Tapping a user replaces that text with the full name and
 * records the user. On submit, only recorded users whose full name still appears in the message
 * become recipients. After a successful post, the messages are reloaded and the view scrolls to
 * the end.
 */
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Dto;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    public partial class RequisitionCollaborationPage : ContentPage
    {
        private RequisitionsTicketViewModel ViewModel => BindingContext as RequisitionsTicketViewModel;

        /// <summary>
        /// Users picked from the suggestion list. SubmitClicked keeps only those whose name is
        /// still in the message, so deleting a mention's text drops that recipient.
        /// </summary>
        private List<UserDto> mentionedUsers = new List<UserDto>();

        public RequisitionCollaborationPage(RequisitionsTicketViewModel requisitionsTicketViewModel)
        {
            InitializeComponent();
            BindingContext = requisitionsTicketViewModel;
            userListView.ItemsSource = ViewModel.Employees;
            // The entry is 90% of the screen width, e.g. 360 units on a 400-unit-wide screen.
            CollaborationMessage.WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.9;
        }

        private async void CancelClicked(object sender, EventArgs e)
        {
            await RequisitionsHelper.CancelClicked(this);
            ViewModel.CollaborationMessage = "";
        }

        private async void SubmitClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ViewModel.CollaborationMessage))
            {
                var recepiants = new List<RecipientsDto>();
                foreach (var mentionedUser in mentionedUsers)
                {
                    // Users with an empty TwEntityId are skipped, and a user tapped twice is added
                    // once per tap.
                    if (mentionedUser.TwEntityId != Guid.Empty && ViewModel.CollaborationMessage.Contains($"{mentionedUser.FirstName} {mentionedUser.LastName}"))
                    {
                        recepiants.Add(new RecipientsDto()
                        {
                            UserId = mentionedUser.TwEntityId
                        });
                    }
                }
                bool success = await ViewModel.SaveCollaboration(ViewModel.CollaborationMessage, recepiants);
                if (success)
                {
                    // Reloaded only after a successful save, so the list shows the new post. On
                    // failure the text stays in the field and nothing is shown.
                    ViewModel.CollaborationMessages = await ViewModel.GetCollaborationsByRecord();
                    ViewModel.CollaborationMessage = "";
                    await ScrollToEndOfMessages();
                    await DisplayAlert("Collaboration posted", "Your collaboration posted successfully", "Close");
                }
            }
        }

        private async void AddComment_Focused(object sender, FocusEventArgs e)
        {
            await ScrollToEndOfMessages();
        }

        private async Task ScrollToEndOfMessages()
        {
            await mMainScrollView.ScrollToAsync(mMainScrollView, ScrollToPosition.End, false);
        }

        /// <summary>
        /// Set when '@' is typed and cleared only when a user is tapped. Filtering therefore
        /// continues on later keystrokes, spaces included, until a selection is made.
        /// </summary>
        bool isMentionKeyworkEntered;

        private void CollaborationMessage_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
                return;
            // Mention mode starts only when '@' is the last character, so text with an '@'
            // elsewhere does not open the list by itself.
            if (e.NewTextValue.Last() == '@')
            {
                isMentionKeyworkEntered = true;
            }
            if (isMentionKeyworkEntered)
            {
                var atSymbolIndex = e.NewTextValue.LastIndexOf('@');

                // If the '@' has been deleted, LastIndexOf gives -1 and the list hides, though
                // mention mode stays set.
                if (atSymbolIndex > -1)
                {
                    // Example: for "Hi @jo" the '@' is at index 3, so the search text is "jo". It
                    // is matched case-insensitively against "first last" and the email.
                    string searchText = e.NewTextValue.Substring(atSymbolIndex + 1);

                    var users = ViewModel.Employees;

                    // An empty search text, right after typing '@', shows every employee.
                    if (!string.IsNullOrEmpty(searchText))
                    {
                        users = users.Where(i => (i.FirstName.ToLower() + " " + i.LastName.ToLower())
                                                     .Contains(searchText.ToLower())
                                                 || i.Email.ToLower().Contains(searchText.ToLower())).ToList();
                    }
                    userListView.IsVisible = true;
                    userListView.BeginRefresh();
                    // With no match the list is hidden instead of shown empty.
                    if (users.Count() == 0)
                    {
                        userListView.IsVisible = false;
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
                    userListView.IsVisible = false;
                }
            }
            else
            {
                userListView.IsVisible = false;
            }
        }

        private void UserListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is UserDto user)
            {
                string name = user.FirstName + " " + user.LastName;

                var atSymbolIndex = ViewModel.CollaborationMessage.LastIndexOf('@');

                if (atSymbolIndex > -1)
                {
                    string textWithoutMentionName = ViewModel.CollaborationMessage;

                    // Everything after the last '@' is replaced with the full name while the '@'
                    // is kept, e.g. "Hi @jo" becomes "Hi @First Last".
                    ViewModel.CollaborationMessage = textWithoutMentionName.Substring(0, atSymbolIndex + 1) + name;

                    userListView.IsVisible = false;
                    isMentionKeyworkEntered = false;
                    mentionedUsers.Add(user);
                }
                else
                {
                    userListView.IsVisible = false;
                    isMentionKeyworkEntered = false;
                }
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
