/*
 * Lets the user edit an existing requisition ticket held in a RequisitionsTicketViewModel passed
 * in by the caller, then save it or back out. A Completed ticket gets a read-only comment and
 * loses its first toolbar item. The toolbar item opens an action sheet whose single choice saves
 * through the view model. Both save and cancel navigate back through RequisitionsHelper and then
 * clear the view model's CollaborationMessage.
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
    public partial class EditRequisitionPage : ContentPage
    {

        private RequisitionsTicketViewModel ViewModel => BindingContext as RequisitionsTicketViewModel;
        public EditRequisitionPage(RequisitionsTicketViewModel requisitionsTicketViewModel)
        {
            InitializeComponent();
            BindingContext = requisitionsTicketViewModel;
            // A Completed ticket cannot be edited, so the comment becomes read-only and the first
            // toolbar item declared in XAML is removed.
            if (ViewModel.Status == RequisitionStatus.Completed)
            {
                Comment.IsReadOnly = true;
                ToolbarItems.RemoveAt(0);
            }
        }
        private async void CancelClicked(object sender, EventArgs e)
        {
            await RequisitionsHelper.CancelClicked(this);
            // The view model comes from outside this page, so the message is reset here rather
            // than left on the shared instance.
            ViewModel.CollaborationMessage = "";
        }
        private async void ToolbarItemClicked(object sender, EventArgs e)
        {
            await ShowActionsActionSheet(this);
            return;
        }
        internal async Task ShowActionsActionSheet(Page page)
        {

            var buttons = new List<string>()
           {
               "Submit Changes"
           };
            var action = await page.DisplayActionSheet(null, "Cancel", null, buttons.ToArray());
            switch (action)
            {
                case "Submit Changes":
                    // SaveTicket returns a nullable bool: null shows nothing, true shows success
                    // and navigates back, false reports the failure.
                    var result = await ViewModel.SaveTicket();
                    if (result != null)
                    {
                        if ((bool)result)
                        {
                            // Success handling runs only when AppInfo.IsNavigationAvailable
                            // passes, and FinishedNavProcess is paired with it on that branch.
                            // Otherwise the save stands but no alert or navigation follows.
                            if (AppInfo.IsNavigationAvailable())
                            {
                                await page.DisplayAlert("Success, Requisition Saved", null, "OK");
                                await RequisitionsHelper.ReturnToRoot(page);
                                ViewModel.CollaborationMessage = "";
                                AppInfo.FinishedNavProcess();
                            }
                        }
                        else
                        {
                            await page.DisplayAlert("Error, Save Failed", null, "OK");
                        }
                    }
                    break;
            }
        }
    }
}
