/*
 * Lists return tickets by status. Segments follow ViewModel.Filters. Choosing a segment, pulling
 * to refresh, deleting a draft or the callback given to a pushed page each clear the view model's
 * master list and call Refresh, and reaching the last cell fetches the next page unless that
 * filter is fully loaded. A Submitted ticket opens ReturnTicketDetailPage, a Draft ticket offers
 * an action sheet to view or delete it, and add and draft pages come from ReturnHelper.CreatePage
 * and are shown modally.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
	public class ReturnsListingPage : BasePage
	{
		private EListView _listView;

		private ESegmentControl _statusPicker;

		private AbsoluteLayout _absoluteLayout;
		private EFloatingButton _addFab;

		private ReturnHelper _helper;

		/// <summary>
		/// Null when the binding context is not a ReturnsListingViewModel; InitVisual reads Filters
		/// through it, so Init must have set the context first.
		/// </summary>
		private ReturnsListingViewModel ViewModel => BindingContext as ReturnsListingViewModel;

		public ReturnsListingPage()
		{
			InitBase();
		}

		public override void Init()
		{
			BindingContext = new ReturnsListingViewModel();
		}

		protected override void InitVisual()
		{
			if (Device.RuntimePlatform == Device.iOS)
			{
				// Passes Guid.Empty, whereas viewing a draft passes the draft's id to the same
				// ReturnHelper.CreatePage.
				AddToolbarItem(null, "AddIcon.png", true, () => { ShowAddReturnPage(Guid.Empty); });
			}

			_statusPicker = new ESegmentControl
				{OffTintColor = AppInfo.Material.Colour.SecondaryDark, TintColor = AppInfo.Material.Colour.Brand};

			// Segments are added in Filters order, so a segment index maps straight back to its
			// filter in SelectedSegmentChanged.
			foreach (var filter in ViewModel.Filters)
			{
				_statusPicker.AddSegment(filter.ToEnumText());
			}

			_listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
			{
				BackgroundColor = Color.Transparent,
				ItemTemplate = new RequestTicketTemplateSelector(),
				HasUnevenRows = true,
				IsPullToRefreshEnabled = true, FooterTemplate = new DataTemplate(typeof(FooterViewCell)),
				Footer = new object(),
				RowHeight = AppInfo.Material.Size.CellHeightSmall
			};

			if (Device.RuntimePlatform == Device.Android)
			{
				_absoluteLayout = new AbsoluteLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};

				_addFab = new EFloatingButton
				{
					ImageName = AppInfo.Material.Icons.AddFab,
					Opacity = 1,
					ClassId = "FloatingButton",
					Clicked = async (sender, args) => { ShowAddReturnPage(Guid.Empty); }
				};

				var mainLayout = new EStackLayout
				{
					VerticalOptions = LayoutOptions.Start,
					Padding = 0,
					Children = {_statusPicker, _listView}
				};
				AbsoluteLayout.SetLayoutFlags(mainLayout, AbsoluteLayoutFlags.All);
				AbsoluteLayout.SetLayoutBounds(mainLayout, new Rectangle(0, 0, 1, 1));
				_absoluteLayout.Children.Add(mainLayout);

				// Proportional position (1, 1) with auto size pins the button to the bottom-right
				// corner, over the full-size list layout.
				AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
				AbsoluteLayout.SetLayoutBounds(_addFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
				_absoluteLayout.Children.Add(_addFab);

				Content = _absoluteLayout;
			}
			else
				Content = new EStackLayout
				{
					Children =
					{
						_statusPicker,
						new EStackLayout
						{
							Children = {_listView}
						}
					}
				};
		}
		protected override void InitBindings()
		{
			_listView.SetBinding(ListView.ItemsSourceProperty, "Items");
			// Binds the footer to the view model itself, replacing the placeholder object set in
			// InitVisual.
			_listView.SetBinding(ListView.FooterProperty, ".");
			// Pull-to-refresh is turned off while a load is running.
			_listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, "IsLoading", converter: new NegativeBoolConverter());


			_statusPicker.SelectedSegmentChanged += async (s, e) =>
			{
				// e is the segment index; for example, index 1 selects Filters[1], and the list is
				// then cleared and reloaded for that status.
				ViewModel.CurrentFilter = ViewModel.Filters[e];
				ResetViewModelData();
				await ViewModel.Refresh();
			};

			_listView.ItemSelected += async (sender, args) =>
			{
				if (((ListView) sender).SelectedItem is CardViewCellModel ticket)
				{
					if (ViewModel.CurrentFilter == ReturnStatus.Submitted)
					{
						if (AppInfo.IsNavigationAvailable())
						{
							await NavigateTo(new ReturnTicketDetailPage(ticket.Id));
							AppInfo.FinishedNavProcess();
						}
					}
					else if (ViewModel.CurrentFilter == ReturnStatus.Draft)
					{
						ShowReturnDraftActionSheet(ticket);
					}
				}

				((ListView) sender).SelectedItem = null;
			};

			// pull to refresh
			_listView.Refreshing += async (sender, args) =>
			{
				ResetViewModelData();
				await ViewModel.Refresh();
				_listView.IsRefreshing = false;
			};


			// support endless scrolling or paging
			_listView.ItemAppearing += async (sender, e) =>
			{
				// there's a bug in Item Appearing, after the header gets tapped the list freezes at the width
				if (ViewModel.Items.Count > 0)
				{
					// Sets IsLoading to its opposite and straight back, so its value ends
					// unchanged.
					var savedState = ViewModel.IsLoading;
					ViewModel.IsLoading = !savedState;
					ViewModel.IsLoading = savedState;
				}

				if (ViewModel.IsLoading || ViewModel.ItemsEmpty)
					return;

				if (e.Item is CardViewCellModel item && ViewModel.IsLastCell(item))
				{
					// && binds tighter than ||, so only the current filter's own flag counts:
					// Draft with DraftAllLoaded true returns, Draft with only SubmittedAllLoaded
					// true keeps paging.
					if (ViewModel.CurrentFilter == ReturnStatus.Draft && ViewModel.DraftAllLoaded || ViewModel.CurrentFilter == ReturnStatus.Submitted && ViewModel.SubmittedAllLoaded)
						return;

					// Scrolling is locked while the next page is fetched and unlocked afterwards.
					_listView.Scrollable = false;
					await ViewModel.FetchNextPage();
					_listView.Scrollable = true;
				}
			};
		}

		private async void ShowReturnDraftActionSheet(CardViewCellModel item)
		{
			var actionChoices = new List<string> {"View Draft", "Delete Draft"};
			
			// The switch compares against the exact button texts, so Cancel or any other result
			// falls through with no action.
			var action = await DisplayActionSheet(null, "Cancel", null, actionChoices.ToArray());
			
			switch (action)
			{
				case "View Draft":
					ShowDraftReturnPage(item.Id);
					break;
				case "Delete Draft":
					var deleteDraftResponse = await DisplayAlert("Discard selected ticket?",
						"This will permanently discard the selected draft.", "Discard", "Cancel");
					if (deleteDraftResponse)
					{
						// A separate DraftReturnViewModel for this ticket performs the delete,
						// then the list is cleared and reloaded with the refresh indicator shown.
						var viewModel = new DraftReturnViewModel(item.Id);
						
						viewModel.DeleteReturn(item.Id);

						_listView.IsRefreshing = true;
						ResetViewModelData();
						await ViewModel.Refresh();
						_listView.IsRefreshing = false;
					}
					break;
			}
		}
		
		private void ShowDraftReturnPage(Guid ticketId)
		{
			AppInfo.TryNavigation(async () =>
			{
				// The callback handed to the created page clears and reloads this list with the
				// refresh indicator on.
				var page = await ReturnHelper.CreatePage(ticketId, async () =>
				{
					_listView.IsRefreshing = true;
					ResetViewModelData();
					await ViewModel.Refresh();
					_listView.IsRefreshing = false;
				});
				await Navigation.PushModalAsync(page);
			});
		}
		
		private void ResetViewModelData()
		{
			ViewModel.ClearMasterList();
		}

		private void ShowAddReturnPage(Guid ticketId)
		{
			AppInfo.TryNavigation(async () =>
			{
				var page = await ReturnHelper.CreatePage(ticketId, async () =>
				{
					_listView.IsRefreshing = true;
					ResetViewModelData();
					await ViewModel.Refresh();
					_listView.IsRefreshing = false;
				});
				await Navigation.PushModalAsync(page);
			});
		}
	}
}
