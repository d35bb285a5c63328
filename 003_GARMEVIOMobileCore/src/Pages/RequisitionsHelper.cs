/*
 * Drives the draft requisition flow. CreatePage loads the ticket and returns the header or details
 * page wrapped in a NavigationPage, with both pages sharing one helper and its
 * DraftRequisitionViewModel. Instance methods build the action sheet, switch between the header
 * and details modals, and save, submit or delete the draft. The caller's callback runs on success.
 * Static members cancel and unwind the modal stack for draft pages and for
 * RequisitionsTicketViewModel pages such as EditRequisitionPage and RequisitionCollaborationPage.
 */
using Acr.UserDialogs;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class RequisitionsHelper
    {
        public DraftRequisitionViewModel ViewModel => _viewModel;

        /// <summary>
        /// Callback supplied to CreatePage, invoked after a successful delete, submit or save.
        /// </summary>
        readonly Action TicketStatusChanged;
        readonly DraftRequisitionViewModel _viewModel;

        /// <summary>
        /// Private, so instances come only from CreatePage and each header/details pair shares one
        /// helper.
        /// </summary>
        private RequisitionsHelper(DraftRequisitionViewModel viewModel, Action raiseEvent)
        {
            _viewModel = viewModel;
            TicketStatusChanged = raiseEvent;
        }

        public static async Task<Page> CreatePage(Guid ticketId, Action notify)
        {
            DraftRequisitionViewModel viewModel = new DraftRequisitionViewModel(ticketId);
            RequisitionsHelper helper = new RequisitionsHelper(viewModel, notify);
            // IsLoaded after LoadTicket picks the first page: a loaded ticket opens on details,
            // otherwise on the header.
            await viewModel.LoadTicket();
            if (viewModel.IsLoaded)
            {
                return CreateDetailsPage(helper);
            }
            else
            {
                return CreateHeaderPage(helper);
            }
        }

        internal async Task ShowActionsActionSheet(Page page)
        {
            // The order comes from the inserts. On iOS with a loaded, submittable ticket the sheet
            // reads Add Item, Submit, Save Draft, Delete Ticket. Off iOS the same ticket gives
            // Save Draft, Submit, Delete Ticket.
            List<string> buttons = new List<string>()
            {
                "Save Draft"
            };

            if (ViewModel.IsLoaded)
            {
                buttons.Add("Delete Ticket");
            }
            if (Device.RuntimePlatform == "iOS")
            {
                buttons.Insert(0, "Add Item");
            }

            if (ViewModel.CanSubmit)
            {
                buttons.Insert(1, "Submit");
            }

            var action = await page.DisplayActionSheet(null, "Cancel", null, buttons.ToArray());
            // Cancel returns a string that matches no case, so nothing happens.
            switch (action)
            {
                case "Save Draft":
                    await SaveTicket(page);
                    break;
                case "Submit":
                    await SubmitTicket(page);
                    break;
                case "Add Item":
                    if (AppInfo.IsNavigationAvailable())
                    {
                        var page2 = new CategoryListingPage(true, null);
                        // Items chosen in the category listing are appended to this helper's view
                        // model.
                        page2.RequestModelListSelectedItems += (s, a) =>
                        {
                            ViewModel.AddItemsToTicket(a.Items);
                        };
                        await page.Navigation.PushAsync(page2, false);
                        AppInfo.FinishedNavProcess();
                    }
                    break;
                case "Delete Ticket":
                    bool ok = await page.DisplayAlert("Discard this ticket?", "This will permanently discard the current draft.", "Discard", "Cancel");
                    if (ok)
                    {
                        if (await ViewModel.DeleteTicket())
                        {
                            await ReturnToRoot(page);
                            // The callback runs after the modals are popped, and a toast follows.
                            TicketStatusChanged?.Invoke();
                            ShowToast("Draft Deleted");
                        }
                        else
                        {
                            await page.DisplayAlert("Error, Delete Failed", null, "OK");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the page's binding context. A dirty draft asks for confirmation first,
        /// while a clean draft or an existing ticket unwinds directly. Any other context does
        /// nothing.
        /// </summary>
        internal static async Task CancelClicked(Page page)
        {
            switch (page.BindingContext)
            {
                case DraftRequisitionViewModel viewModel:
                    if (viewModel.IsDirty)
                    {
                        bool ok = await page.DisplayAlert("Discard your work?", "This will permanently discard all your work.", "Discard", "Cancel");
                        // If the user confirms but navigation is not available, the page stays
                        // open and the work is kept.
                        if (ok && AppInfo.IsNavigationAvailable())
                        {
                            await ReturnToRoot(page);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else if (AppInfo.IsNavigationAvailable())
                    {
                        await ReturnToRoot(page);
                        AppInfo.FinishedNavProcess();
                    }
                    break;
                case RequisitionsTicketViewModel viewModel:
                    if (AppInfo.IsNavigationAvailable())
                    {
                        await ReturnToRoot(page);
                        AppInfo.FinishedNavProcess();
                    }
                    break;
            }
        }

        /// <summary>
        /// Meaning follows IsLoaded. For a loaded ticket the header was pushed over details by
        /// NavigateHeaderClick, so "next" pops back to details. Otherwise details are pushed on top
        /// of the header.
        /// </summary>
        internal void NavigateNextButton(Page page)
        {
            if (ViewModel.IsLoaded)
            {
                AppInfo.TryNavigation(async () =>
                {
                    await page.Navigation.PopModalAsync();
                });
            }
            else
            {
                AppInfo.TryNavigation(async () =>
                {
                    var newPage = CreateDetailsPage(this);
                    await page.Navigation.PushModalAsync(newPage, false);
                });
            }
        }

        /// <summary>
        /// Mirror of NavigateNextButton: with a loaded ticket the header is pushed over details,
        /// otherwise details sit over the header and are popped.
        /// </summary>
        internal void NavigateHeaderClick(Page page)
        {
            if (ViewModel.IsLoaded)
            {
                AppInfo.TryNavigation(async () =>
                {
                    var newPage = CreateHeaderPage(this);
                    await page.Navigation.PushModalAsync(newPage, false);
                });
            }
            else
            {
                AppInfo.TryNavigation(async () =>
                {
                    await page.Navigation.PopModalAsync();
                });
            }
        }

        private static Page CreateHeaderPage(RequisitionsHelper helper)
        {
            return CreateNavPage(new DraftRequisitionPage(helper));
        }

        private static Page CreateDetailsPage(RequisitionsHelper helper)
        {
            DraftRequisitionDetailsPage page = new DraftRequisitionDetailsPage(helper);
            // The details page gets a custom title view whose close image runs CancelClicked.
            NavigationPage.SetTitleView(page, CreateNavigationView(helper.ViewModel.Title, page));
            return CreateNavPage(page);
        }

        public static NavigationPage CreateNavPage(Page page)
        {
            string package = Xamarin.Essentials.AppInfo.PackageName;
            // The bar background depends on the installed package name, falling back to the Brand
            // colour.
            NavigationPage navigationPage = new NavigationPage(page)
            {
                BarBackgroundColor = (package == "com.valvoto.mobile" || package == "com.valvoto.twmobile") ? AppInfo.Material.Colour.BarBackgroundColor : AppInfo.Material.Colour.Brand,
                BarTextColor = AppInfo.Material.Colour.PrimaryLight
            };
            return navigationPage;
        }

        private async Task SubmitTicket(Page page)
        {
            // The checks run in order: an empty TicketItemList blocks submit before RequestFor is
            // looked at.
            if (ViewModel.TicketItemList.Count == 0)
            {
                await page.DisplayAlert("Cannot Submit", "Please add items to the ticket to save.", "OK");
                return;
            }

            if (ViewModel.RequestFor != null)
            {
                // SubmitTicket returns a nullable bool; null produces no message at all.
                var result = await ViewModel.SubmitTicket();
                if (result != null)
                {
                    if ((bool)result)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            await page.DisplayAlert("Success, Requisition Submitted", null, "OK");
                            await ReturnToRoot(page);
                            TicketStatusChanged?.Invoke();
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        await page.DisplayAlert("Error, Submit Failed", null, "OK");
                    }
                }
            }
            else
            {
                await page.DisplayAlert("Cannot Submit", "Please add a For location to the ticket", "OK");
            }
        }

        private async Task SaveTicket(Page page)
        {
            // RequestFor is checked first. A null ItemList passes the item check and goes on to
            // save.
            if (ViewModel.RequestFor == null)
            {
                await page.DisplayAlert("Cannot Save", "To enable saving, set a For location", "OK");
            }
            else if (ViewModel.ItemList != null && ViewModel.ItemList.Count < 1)
            {
                await page.DisplayAlert("Cannot Save", "To enable saving, add at least one item", "OK");
            }
            else
            {
                var result = await ViewModel.SaveTicket();
                if (result != null)
                {
                    if ((bool)result)
                    {
                        if (AppInfo.IsNavigationAvailable())
                        {
                            // Unlike submit, the toast and callback fire before the modals are
                            // popped.
                            ShowToast("Draft Saved. You can find this draft in the draft section of Request", "Success");
                            TicketStatusChanged?.Invoke();
                            await ReturnToRoot(page);
                            AppInfo.FinishedNavProcess();
                        }
                    }
                    else
                    {
                        await page.DisplayAlert("Error, Save Failed", null, "OK");
                    }
                }
            }
        }

        private void ShowToast(string message, string title = null)
        {
            // A blank or whitespace title falls back to a fixed default.
            if (string.IsNullOrWhiteSpace(title))
                title = "Align";
            Device.BeginInvokeOnMainThread(() =>
            {
                // The toast appears 500 ms after scheduling and stays for 5 seconds. Returning
                // false keeps the timer from repeating, so it fires once.
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    var toastConfig = new ToastConfig(message)
                    {
                        BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                        MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                        Duration = new TimeSpan(0, 0, 0, 5),
                        Action = new ToastAction
                        {
                            Text = "Dismiss",
                            TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
                        }
                    };
                    UserDialogs.Instance.Toast(toastConfig);
                    return false;
                });
            });
        }

        private static Layout CreateNavigationView(string title, Page page)
        {
            TapGestureRecognizer tapBack = new TapGestureRecognizer();
            string package = Xamarin.Essentials.AppInfo.PackageName;
            tapBack.Tapped += async (s, a) => await CancelClicked(page);
            StackLayout header = new StackLayout() { HorizontalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Center };
            header.Children.Add(new Image { BackgroundColor = (package == "com.valvoto.mobile" || package == "com.valvoto.twmobile") ? AppInfo.Material.Colour.BarBackgroundColor : AppInfo.Material.Colour.Brand, HorizontalOptions = LayoutOptions.Start, Source = "floating_close.png", GestureRecognizers = { tapBack } });
            header.Children.Add(new Label()
            {
                TextColor = AppInfo.Material.Colour.PrimaryLight,
                Padding = new Thickness(16, 0, 0, 0),
                Text = title,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
            });
            return header;
        }

        /// <summary>
        /// True when the page is the upper modal of a draft pair (header over loaded details, or
        /// details over an unloaded header) or is a RequisitionTicketDetailPage or
        /// EditRequisitionPage. Such pages take two pops to unwind.
        /// </summary>
        private static bool NeedToRemovePage(Page page)
        {
            switch (page.BindingContext)
            {
                case DraftRequisitionViewModel viewModel:
                    if (page is DraftRequisitionPage && viewModel.IsLoaded)
                    {
                        return true;
                    }
                    else if (page is DraftRequisitionDetailsPage && !viewModel.IsLoaded)
                    {
                        return true;
                    }
                    break;
                case RequisitionsTicketViewModel viewModel:
                    if (page is RequisitionTicketDetailPage || page is EditRequisitionPage)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        public static async Task ReturnToRoot(Page page)
        {
            var navigation = page.Navigation;
            if (NeedToRemovePage(page))
            {
                // Taken from ModalStack[0] before the first pop, so the second pop goes through
                // the bottom modal's navigation. Example: a loaded draft's header is popped, then
                // the details page under it.
                navigation = navigation.ModalStack[0].Navigation;
                await page.Navigation.PopModalAsync();
            }
            // For a page that needs no removal, this single pop closes it.
            await navigation.PopModalAsync();
        }
    }
}
