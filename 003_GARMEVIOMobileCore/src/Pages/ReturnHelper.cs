/*
 * Runs the screens for one draft return ticket. CreatePage builds a DraftReturnViewModel, loads
 * the ticket when it has an id, and opens either the details page or the header page. Both pages
 * get the same helper, so they share one view model. Moving between header and details pushes or
 * pops a modal page, depending on IsLoaded. Saving, submitting and deleting all end in
 * ReturnToRoot and then call the callback given to the constructor, so the owner can refresh the
 * ticket status.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ReturnHelper
    {
        /// <summary>
        /// A blank choice builds the menu and shows it. A non-blank choice skips the sheet and goes
        /// straight to that case. The menu starts as Save Draft, adds Delete Ticket when loaded,
        /// then puts Add Item at index 0 and Submit at index 1. For a loaded, submittable ticket
        /// the sheet reads Add Item, Submit, Save Draft, Delete Ticket.
        /// </summary>
        internal async Task ShowActionsActionSheet(Page page, string choice = "")
        {
            if (string.IsNullOrWhiteSpace(choice))
            {
                var actions = new List<string> {"Save Draft"};

                if (ViewModel.IsLoaded)
                {
                    actions.Add("Delete Ticket");
                }

                actions.Insert(0, "Add Item");

                if (ViewModel.CanSubmit)
                {
                    actions.Insert(1, "Submit");
                }

                // Cancel, or a dismissed sheet, gives a value that matches no case, so the switch
                // does nothing.
                choice = await page.DisplayActionSheet(null, "Cancel", null, actions.ToArray());
            }

            switch (choice)
            {
                case "Save Draft":
                    await SaveTicket(page);
                    break;
                case "Submit":
                    await SubmitTicket(page, 7);
                    break;
                case "Add Item":
                    // This flag is set before the category listing is pushed, so it is already in
                    // place while that page runs.
                    AppInfo.SetIsFromReturn(true);
                    var listing = new CategoryListingPage(true, null);
                    // Items picked on the listing go into the shared view model, so both the
                    // header page and the details page see them.
                    listing.RequestModelListSelectedItems += (s, a) =>
                    {
                        ViewModel.AddItemsToTicket(a.Items);
                    };
                    await page.Navigation.PushAsync(listing, false);
                    AppInfo.FinishedNavProcess();
                    break;
                case "Delete Ticket":
                    var response = await page.DisplayAlert("Discard this ticket?",
                        "This will permanently discard the current draft.", "Discard", "Cancel");

                    if (response)
                    {
                        // The ticket is deleted before the stack is unwound, and the owner is told
                        // only after the pages have closed.
                        ViewModel.DeleteReturn(ViewModel.TicketId);
                        await ReturnToRoot(page);
                        TicketStatusChanged?.Invoke();
                        AppInfo.FinishedNavProcess();
                    }
                    break;
            }

            AppInfo.FinishedNavProcess();
        }

        /// <summary>
        /// This is static so the close icon built in the static CreateNavigationView can call it.
        /// It does nothing unless the page is bound to a DraftReturnViewModel. With unsaved changes
        /// the user must confirm, and choosing Cancel keeps the page open.
        /// </summary>
        internal static async Task CancelClicked(Page page)
        {
            if (page.BindingContext is DraftReturnViewModel vm)
            {
                if (vm.IsDirty)
                {
                    var result = await page.DisplayAlert("Discard your work?", "This will permanently discard all your work.", "Discard", "Cancel");

                    if (result)
                    {
                        AppInfo.SetIsFromReturn(false);
                        await ReturnToRoot(page);
                        AppInfo.FinishedNavProcess();
                    }
                }
                else
                {
                    await ReturnToRoot(page);
                    AppInfo.FinishedNavProcess();
                }
            }
        }

        /// <summary>
        /// When loaded, the details page was opened first and the header page sits on top of it, so
        /// popping goes back to details. Otherwise no details page exists yet, so a new one is
        /// pushed above the header.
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
                    var nextPage =  CreateDetailsPage(this);
                    await page.Navigation.PushModalAsync(nextPage, false);
                });
            }
        }

        /// <summary>
        /// This mirrors NavigateNextButton. A loaded ticket starts on details, so the header is
        /// pushed on top. An unloaded ticket started on the header, so popping goes back to it.
        /// </summary>
        internal void NavigateHeaderClick(Page page)
        {
            if (ViewModel.IsLoaded)
            {
                AppInfo.TryNavigation(async () =>
                {
                    var nextPage = CreateHeaderPage(this);
                    await page.Navigation.PushModalAsync(nextPage, false);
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

        /// <summary>
        /// The checks run in order: at least one ticket item, then a Return From id, then a Return
        /// To id. Each failed check shows its own alert and stops. A new ticket is created first.
        /// An existing ticket has its header and items written before SubmitReturn runs.
        /// </summary>
        private async Task SubmitTicket(Page page, int sourceId)
        {
            if (ViewModel.TicketItemList.Count == 0)
            {
                await page.DisplayAlert("Cannot Submit", "Please add items to the ticket to save.", "OK");
            }
            else
            {
                if(ViewModel.ReturnFromId != Guid.Empty)
                {
                    if (ViewModel.ReturnToId != Guid.Empty)
                    {
                        var ticketId = ViewModel.TicketId;

                        // An empty id means the ticket was never stored. If CreateReturn also
                        // gives back Guid.Empty, the user gets the failure alert further down.
                        if (ticketId == Guid.Empty)
                        {
                            ticketId = ViewModel.CreateReturn();
                        }
                        else
                        {
                            ViewModel.UpdateReturnHeader(ViewModel.TicketId, ViewModel.ReturnFromId, ViewModel.ReturnToId, ViewModel.PickUpDate);
                            // Pending removals are applied before additions, and only when there
                            // are any.
                            if (ViewModel.itemsToRemove.Count > 0)
                            {
                                ViewModel.RemoveItemsFromReturn(ViewModel.TicketId);
                            }

                            ViewModel.AddItemsToReturn(ViewModel.TicketId);
                            ticketId = ViewModel.TicketId;
                        }
                        
                        if (ticketId != Guid.Empty)
                        {
                            //Submits Ticket
                            if (ViewModel.SubmitReturn(ticketId, sourceId) != Guid.Empty)
                            {
                                await page.DisplayAlert("Success, Return Submitted", null, "OK");
                                await ReturnToRoot(page);
                                TicketStatusChanged?.Invoke();
                                AppInfo.FinishedNavProcess();
                            }
                            else
                            {
                                await page.DisplayAlert("Error, Submit Failed", null, "OK");
                            }
                        }
                        else
                        {
                            await page.DisplayAlert("Error, Submit Failed", null, "OK");
                        }
                    }
                    else
                    {
                        await page.DisplayAlert("Cannot Submit", "Please add Return From and Return To location to the ticket", "OK");
                    }
                }
                else
                {
                    await page.DisplayAlert("Cannot Submit", "Please add Return From and Return To location to the ticket", "OK");
                }
            }
        }

        /// <summary>
        /// This checks ItemList, not TicketItemList, and a null ItemList passes the check. Only
        /// ReturnFrom is required, and ReturnToId is passed even when empty. A new ticket goes
        /// through SaveDraftReturn. An existing one is updated the same way as in SubmitTicket.
        /// </summary>
        private async Task SaveTicket(Page page)
        {
            if (ViewModel.ItemList != null && ViewModel.ItemList.Count < 1)
            {
                await page.DisplayAlert("Cannot Save", "To enable saving, add at least one item", "OK");
                return;
            }

            if (ViewModel.ReturnFrom != null)
            {
                if(ViewModel.TicketId == Guid.Empty)
                {
                    ViewModel.SaveDraftReturn(ViewModel.ReturnFromId, true, ViewModel.ReturnToId);
                }
                else
                {
                    ViewModel.UpdateReturnHeader(ViewModel.TicketId, ViewModel.ReturnFromId, ViewModel.ReturnToId, ViewModel.PickUpDate);
                    if (ViewModel.itemsToRemove.Count > 0)
                    {
                        ViewModel.RemoveItemsFromReturn(ViewModel.TicketId);
                    }
                    ViewModel.AddItemsToReturn(ViewModel.TicketId);
                }

                await page.DisplayAlert("Draft Saved. You can find this draft in the draft section of Request", null, "OK");
                await ReturnToRoot(page);

                TicketStatusChanged?.Invoke();
                AppInfo.FinishedNavProcess();
            }
            else
            {
                await page.DisplayAlert("Cannot Save", "Please add a For location to the ticket", "OK");
            }
        }
        
        /// <summary>
        /// This runs on the main thread and fires a one-time 500 ms timer. The toast then shows for
        /// five seconds with a Dismiss action, using the app's material colours.
        /// </summary>
        private void ShowToast(string message, string title = null)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                title = "Align";
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    UserDialogs.Instance.Toast(new ToastConfig(message)
                    {
                        BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                        MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                        Duration = TimeSpan.FromSeconds(5),
                        Action = new ToastAction
                        {
                            Text = "Dismiss",
                            TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
                        }
                    });
                    // Returning false stops the timer after its first tick, so the toast appears
                    // only once.
                    return false;
                });
            });
        }

        /// <summary>
        /// This builds the title view for the details page: a close icon that runs CancelClicked
        /// for the given page, then a bold title label. The icon's background follows the same
        /// package-name check as CreateNavPage, so it matches the bar colour.
        /// </summary>
        private static Layout CreateNavigationView(string title, Page page)
        {
            var closeTap = new TapGestureRecognizer();
            var appName = Xamarin.Essentials.AppInfo.PackageName;
            closeTap.Tapped += async (s, a) => await CancelClicked(page);
            return new StackLayout
            {
                Children =
                {
                    new Image()
                    {
                        BackgroundColor = (appName == "com.valvoto.mobile" || appName == "com.valvoto.twmobile")? AppInfo.Material.Colour.BarBackgroundColor: AppInfo.Material.Colour.Brand,
                        HorizontalOptions = LayoutOptions.Start,
                        Source = "floating_close.png",
                        GestureRecognizers = { closeTap}
                    },
                    new Label
                    {
                        Padding = new Thickness(16, 0, 0, 0),
                        FontAttributes = FontAttributes.Bold,
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        TextColor = AppInfo.Material.Colour.PrimaryLight,
                        Text = title
                    }
                },
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
        }
        
        /// <summary>
        /// This is true when the page is the second modal above the root. That is the header page
        /// for a loaded ticket, or the details page for an unloaded one. Pages bound to any other
        /// context return false.
        /// </summary>
        private static bool NeedToRemovePage(Page page)
        {
            if (page.BindingContext is DraftReturnViewModel vm)
            {
                if (page is DraftReturnPage && vm.IsLoaded)
                {
                    return true;
                }

                if (page is DraftReturnDetailsPage && !vm.IsLoaded)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both pages read and write ticket state through this single instance.
        /// </summary>
        public DraftReturnViewModel ViewModel { get => _viewModel; }

        //This encapsulated view model is required to help pass data between Header and Details
        private readonly DraftReturnViewModel _viewModel;

        //This op will communicate back to the parent object to request status information.
        private readonly Action TicketStatusChanged;

        /// <summary>
        /// raiseEvent may be null, because every call to it uses the null-conditional operator.
        /// </summary>
        public ReturnHelper(DraftReturnViewModel viewModel, Action raiseEvent)
        {
            _viewModel = viewModel;
            TicketStatusChanged = raiseEvent;
        }

        /// <summary>
        /// Guid.Empty marks a new ticket, so nothing is loaded. A non-empty id is loaded first, and
        /// if IsLoaded is then true the details page opens first. Otherwise the header page opens
        /// first.
        /// </summary>
        public static async Task<Page> CreatePage(Guid ticketId, Action notify)
        {
            var viewModel = new DraftReturnViewModel(ticketId);
            var helper = new ReturnHelper(viewModel, notify);

            if (viewModel.TicketId != Guid.Empty)
            {
                await viewModel.LoadTicket();
            }

            if (viewModel.IsLoaded)
            {
                return CreateDetailsPage(helper);
            }

            return CreateHeaderPage(helper);
        }

        private static Page CreateHeaderPage(ReturnHelper helper)
        {
            return CreateNavPage(new DraftReturnPage(helper));
        }

        /// <summary>
        /// The custom title view is set on the inner page before it is wrapped, so the navigation
        /// bar shows the close icon and the ticket title.
        /// </summary>
        private static Page CreateDetailsPage(ReturnHelper helper)
        {
            var page = new DraftReturnDetailsPage(helper);
            NavigationPage.SetTitleView(page, CreateNavigationView(helper.ViewModel.Title, page));
            return CreateNavPage(page);
        }

        /// <summary>
        /// The bar colour depends on the running app's package name, and the bar text is always
        /// PrimaryLight.
        /// </summary>
        public static NavigationPage CreateNavPage(Page page)
        {
            var appName = Xamarin.Essentials.AppInfo.PackageName;
            var navPage = new NavigationPage(page);
            
            navPage.BarBackgroundColor = (appName == "com.valvoto.mobile" || appName == "com.valvoto.twmobile")? AppInfo.Material.Colour.BarBackgroundColor: AppInfo.Material.Colour.Brand;
            navPage.BarTextColor = AppInfo.Material.Colour.PrimaryLight;
            return navPage;
        }

        /// <summary>
        /// This closes one or two modal levels. For a loaded ticket the stack is [details, header].
        /// Calling this from the header captures ModalStack[0].Navigation, pops the header, then
        /// pops details through the saved navigation. From a root page only one pop happens.
        /// </summary>
        public static async Task ReturnToRoot(Page page)
        {
            var navStack = page.Navigation;

            if (NeedToRemovePage(page))
            {
                // The navigation is captured before the pop, because the top page is no longer on
                // the stack afterwards.
                navStack = page.Navigation.ModalStack[0].Navigation;
                await page.Navigation.PopModalAsync();
            }

            await navStack.PopModalAsync();
        }
    }
}
