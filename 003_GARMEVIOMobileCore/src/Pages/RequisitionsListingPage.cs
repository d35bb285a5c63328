/*
 * Lists requisition tickets one status at a time, with a segment per filter, paging as the user
 * scrolls, pull-to-refresh and ways to create or manage drafts. Init creates the view model,
 * InitVisual builds the segments and a platform-specific layout, and InitBindings wires every user
 * interaction to the view model. On iOS a new draft starts from a toolbar button, while Android
 * uses a floating button over the list. Both buttons appear only when the user can request items.
 * Tapping a draft offers view or delete, and tapping any other ticket opens
 * RequisitionTicketDetailPage. Closing a draft page through its callback clears and reloads the
 * list.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class RequisitionsListingPage : BasePage
    {
        private EListView _listView;
        private ESegmentControl _statusPicker;
        private AbsoluteLayout _absoluteLayout;
        private EFloatingButton _newFab;

        private RequisitionsListingViewModel ViewModel => BindingContext as RequisitionsListingViewModel;

        public RequisitionsListingPage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new RequisitionsListingViewModel();
        }

        protected override void InitVisual()
        {
            // The iOS add button exists only for users allowed to request items. Android gets the
            // floating button below instead.
            if (ViewModel.UserCanRequestItems && Device.RuntimePlatform == Device.iOS)
            {
                AddToolbarItem(null, "AddIcon.png", true, () => ShowDraftRequisitionPage(Guid.Empty), "AddToolbarItem");
            }

            _statusPicker = new ESegmentControl
            {
                OffTintColor = AppInfo.Material.Colour.SecondaryDark,
                TintColor = AppInfo.Material.Colour.Brand,
            };

            // Segments are added in the order of ViewModel.Filters, so the segment index raised on
            // selection can index Filters directly.
            foreach (var filter in ViewModel.Filters)
            {
                _statusPicker.AddSegment(filter.ToEnumText(), true);
            }

            // Footer is given a non-null object so the FooterTemplate cell is shown. InitBindings
            // later rebinds it to the view model itself.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                BackgroundColor = Color.Transparent,
                ItemTemplate = new RequestTicketTemplateSelector(),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
                Footer = new object(),
                RowHeight = AppInfo.Material.Size.CellHeightSmall
            };

            if (Device.RuntimePlatform == Device.Android)
            {
                _absoluteLayout = new AbsoluteLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                _newFab = new EFloatingButton()
                {
                    ImageName = AppInfo.Material.Icons.NewFab,
                    Opacity = 1.0,
                    ClassId = "FloatingButton",
                    Clicked = (sender, args) => ShowDraftRequisitionPage(Guid.Empty)
                };

                var drawingLayout = new EStackLayout
                {
                    VerticalOptions = LayoutOptions.Start,
                    Padding = 0,
                    Children = { _statusPicker, _listView }
                };

                // All-proportional bounds of (0, 0, 1, 1) make the list layout fill the whole
                // absolute layout.
                AbsoluteLayout.SetLayoutFlags(drawingLayout, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(drawingLayout, new Rectangle(0, 0, 1, 1));
                _absoluteLayout.Children.Add(drawingLayout);

                AbsoluteLayout.SetLayoutFlags(_newFab, AbsoluteLayoutFlags.PositionProportional);
                // Proportional position (1, 1) with AutoSize puts the button at its natural size
                // in the bottom-right corner, floating over the list.
                AbsoluteLayout.SetLayoutBounds(_newFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                // The button is always created, but it is only added for users who can request
                // items.
                if (ViewModel.UserCanRequestItems)
                {
                    _absoluteLayout.Children.Add(_newFab);
                }

                Content = _absoluteLayout;
            }
            else
            {
                //IOS
                Content = new EStackLayout
                {
                    Children =
                    {
                        _statusPicker,
                        new EStackLayout
                        {
                            Children =
                            {
                                _listView
                            }
                        }
                    }
                };
            }
        }

        protected override void InitBindings()
        {
            // These bindings resolve against the BindingContext set in Init.
            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Items));
            // Binding Footer to "." hands the whole view model to the footer cell.
            _listView.SetBinding(ListView.FooterProperty, ".");
            // NegativeBoolConverter turns pull-to-refresh off while IsLoading is true and back on
            // when it becomes false.
            _listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, nameof(ViewModel.IsLoading), converter: new NegativeBoolConverter());

            // e is the selected segment index. The filter is stored before RefreshType runs, so
            // the refresh uses the new status.
            _statusPicker.SelectedSegmentChanged += async (s, e) =>
            {
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                await ViewModel.RefreshType(true);
            };

            _listView.ItemSelected += async (sender, args) =>
            {
                // Clearing SelectedItem at the end raises ItemSelected again with null, and the
                // null check makes that second call do nothing.
                var temp = ((ListView)sender).SelectedItem as CardViewCellModel;

                if (temp != null)
                {
                    // Drafts get an action sheet instead of the detail page, which is reached only
                    // when AppInfo reports that navigation is available.
                    if (ViewModel.CurrentFilter == RequisitionStatus.Draft)
                    {
                        ShowRequestDraftActionSheet(temp);
                    }
                    else if (AppInfo.IsNavigationAvailable())
                    {
                        await NavigateTo(new RequisitionTicketDetailPage(temp.Id, temp.IsRequisitionRequestTicket), false, true);
                        // FinishedNavProcess is called only after the push completes.
                        AppInfo.FinishedNavProcess();
                    }
                }

                ((ListView)sender).SelectedItem = null;
            };

            _listView.Refreshing += async (sender, args) =>
            {
                // The spinner is switched off only after the reset finishes, so it stays visible
                // for the whole reload.
                await ResetViewModelData();
                _listView.IsRefreshing = false;
            };

            _listView.ItemAppearing += async (sender, e) =>
            {
                // IsLoading is flipped and then restored, so its value ends unchanged while
                // anything bound to it, such as IsPullToRefreshEnabled, sees it change.
                if (ViewModel.Items.Count > 0)
                {
                    var loadingState = ViewModel.IsLoading;
                    ViewModel.IsLoading = !loadingState;
                    ViewModel.IsLoading = loadingState;
                }

                // No paging happens while a load is running or when the list is empty.
                if (ViewModel.IsLoading || ViewModel.ItemsEmpty)
                    return;

                // A new page is requested only when the view model reports that the appearing card
                // is the last cell.
                if (e.Item is CardViewCellModel model
                    && ViewModel.IsLastCell(model))
                {
                    // Paging stops once the current filter's list is fully loaded. For example, on
                    // Submitted with SubmittedAllLoaded true the handler returns without fetching.
                    // Any filter other than these three always fetches.
                    if ((ViewModel.CurrentFilter == RequisitionStatus.Draft && ViewModel.DraftAllLoaded)
                        || (ViewModel.CurrentFilter == RequisitionStatus.Submitted && ViewModel.SubmittedAllLoaded)
                        || (ViewModel.CurrentFilter == RequisitionStatus.InProgress && ViewModel.InProgressAllLoaded))
                        return;

                    // Scrolling is turned off while the next page loads and turned back on
                    // afterwards.
                    _listView.Scrollable = false;
                    await ViewModel.FetchNextPage();
                    _listView.Scrollable = true;
                }
            };
        }

        /// <summary>
        /// The master list is cleared before Reset runs, and 50 is passed to Reset.
        /// </summary>
        private async System.Threading.Tasks.Task ResetViewModelData()
        {
            ViewModel.ClearMasterList();
            await ViewModel.Reset(50);
        }

        /// <summary>
        /// Declared async void because callers start it from the selection handler without awaiting
        /// it.
        /// </summary>
        private async void ShowRequestDraftActionSheet(CardViewCellModel item)
        {
            var actionStrings = new List<string>
            {
                "View Draft",
                "Delete Draft"
            };

            // DisplayActionSheet returns the text of the tapped button, and "Cancel" or a
            // dismissal matches no case, so nothing happens.
            switch (await DisplayActionSheet(null, "Cancel", null, actionStrings.ToArray()))
            {
                case "View Draft":
                    {
                        ShowDraftRequisitionPage(item.Id);
                        break;
                    }

                case "Delete Draft":
                    {
                        // Only the "Discard" button returns true, and only then is the item
                        // removed.
                        var deleteRequest = await DisplayAlert("Discard selected ticket?",
                                                "This will permanently discard the selected draft.",
                                                "Discard",
                                                "Cancel");
                        if (deleteRequest)
                        {
                            ViewModel.RemoveItem(item.Id);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The add buttons pass Guid.Empty, while View Draft passes the selected draft's id.
        /// </summary>
        private void ShowDraftRequisitionPage(Guid ticketId)
        {
            AppInfo.TryNavigation(async () =>
            {
                // The callback handed to CreatePage shows the spinner, reloads the list and hides
                // the spinner again. When it runs is decided by RequisitionsHelper.
                var draftRequisitionPage = await RequisitionsHelper.CreatePage(ticketId, async () =>
                {
                    _listView.IsRefreshing = true;
                    await ResetViewModelData();
                    _listView.IsRefreshing = false;
                });
                // The draft page is pushed modally with the default animation, unlike the detail
                // page.
                await Navigation.PushModalAsync(draftRequisitionPage);
            });
        }
    }
}
