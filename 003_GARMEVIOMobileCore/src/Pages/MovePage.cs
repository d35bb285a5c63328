/*
 * Builds the Xamarin.Forms page where a user assembles a move request: a collapsible header for
 * origin and destination locations, optional cost centers and codes, and notes, above a scan box
 * and an item list. Items can arrive from a keyboard-wedge scanner, typed text, the camera, or the
 * scanner listener, and every route ends in one of three handlers chosen by match count. For
 * quantity and material items, ProcessItem and CheckForMultipleOwners work out the source location
 * and owner first; then AddItem asks for a quantity and hands the item to the view model. All
 * request state lives in the MoveViewModel set as BindingContext, and header edits call Save after
 * changing it. The scanner listener runs only while the page is showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Pages.Transfer;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using XLabs.Platform.Services;
using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core.Pages
{
	/// <summary>
	/// InitBindings dereferences ViewModel throughout, so Init must have set the BindingContext
	/// before the bindings are wired.
	/// </summary>
	public class MovePage : BasePage
	{
		/// <summary>
		/// Null whenever BindingContext is not a MoveViewModel; the handlers below use it without a
		/// null check.
		/// </summary>
		private MoveViewModel ViewModel => BindingContext as MoveViewModel;

		EListView _moveListView;
		MultipleLabelLayout _fromLayout, _fromCenterLayout, _fromCodeLayout, _toLayout, _toCenterLayout, _toCodeLayout, _notesLayout;
		AbsoluteLayout _absoluteLayout;
		EFloatingButton _searchFab;
		EButton _doneButton;
		EStackLayout _moveInformationLayout;
		EntryClickableImageLayout _scanLayout;
		EStackLayout _moveContentLayout;
		/// <summary>
		/// Set by AddItem after a successful add and cleared by the second FinishedRefreshing
		/// handler, so the "Item Added" toast shows once, after the refresh that follows the add.
		/// </summary>
		bool _shouldShowItemToast = false;
		/// <summary>
		/// Set only when the user submits typed text. FocusScanBox then refocuses the entry once
		/// and clears the flag, so wedge and camera scans never pull focus to the box.
		/// </summary>
		bool _scanBoxUsed = false;
		private readonly ItemScannerListener _scannerListener;

		public MovePage() : base()
		{
			// Assigned before InitBase so that it is non-null when InitBindings attaches its event
			// handlers.
			_scannerListener = new ItemScannerListener();
			InitBase();
		}

		public override void Init()
		{
			BindingContext = new MoveViewModel();
		}

		protected override void InitVisual()
		{
			// The toolbar "more" icon opens ShowMoreActionSheet, which offers discard, submit and,
			// on iOS, search.
			AddToolbarItem("", "MoreIcon.png", true, ShowMoreActionSheet, "MoreToolbarIcon");

			_fromLayout = new MultipleLabelLayout { LabelText = "From", IsVisible = true, ClassId = "FromEntry" };
			_fromCenterLayout = new MultipleLabelLayout { LabelText = "C-Center" };
			_fromCodeLayout = new MultipleLabelLayout { LabelText = "C-Code" };
			_toLayout = new MultipleLabelLayout { LabelText = "To", ClassId = "ToEntry" };
			_toCenterLayout = new MultipleLabelLayout { LabelText = "C-Center" };
			_toCodeLayout = new MultipleLabelLayout { LabelText = "C-Code" };
			_notesLayout = new MultipleLabelLayout
			{
				HeightRequest = AppInfo.Material.Size.CellHeightMedium,
				LabelText = "Notes", SelectorVisible = true, DetailLabelTextColor = AppInfo.Material.Colour.PrimaryDark
			};
			_doneButton = new EButton
			{
				Text = "Next",
				TextColor = AppInfo.Material.Colour.PrimaryLight,
				HorizontalOptions = LayoutOptions.Center,
				BackgroundColor = AppInfo.Material.Colour.Brand,
				HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
				WidthRequest = AppInfo.Material.Size.ButtonWidthSmall,
				ClassId = "DoneButton"
			};

			_moveInformationLayout = new EStackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
				Children = { _fromLayout, _fromCenterLayout, _fromCodeLayout, _toLayout, _toCenterLayout, _toCodeLayout, _notesLayout, _doneButton }
			};

			_moveInformationLayout.SetBinding(VisualElement.HeightRequestProperty, "ControlLayoutHeightRequest");

			_moveListView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				ItemTemplate = new DataTemplate(typeof(DeletableCardViewCell)),
				RowHeight = AppInfo.Material.Size.CellHeightLarger,
				HasUnevenRows = true,
				Scrollable = true,
			};

			// Only the cell's View is kept, used as a plain "Items" heading above the list.
			var moveListHeader = new HeaderViewCell { Label = { Text = "Items" } }.View;

			_scanLayout = new EntryClickableImageLayout()
			{
				ImageSource = AppInfo.Material.Icons.ScanIcon,
				PlaceholderText = "Enter or Scan Items"
			};

			var entryLayout = new StackLayout()
			{
				Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingLarge),
				Orientation = StackOrientation.Horizontal,
				Children = { _scanLayout }
			};

			_moveContentLayout = new EStackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				Children = { entryLayout, moveListHeader }
			};

			var outerLayout = new EStackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = { _moveInformationLayout, _moveContentLayout, _moveListView }
			};

			_absoluteLayout = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
			_searchFab = new EFloatingButton()
	  		{
	  			ImageName = AppInfo.Material.Icons.SearchFab,
				Opacity = 1, HasShadow = true,
				Clicked = (o, args) =>
				{
					OpenSearchPage();
				}
			};

			// The content fills the whole absolute layout (bounds 0,0,1,1 in proportional units).
			// The search button is pinned to the bottom-right corner at its natural size and added
			// second, so it floats above the list.
			AbsoluteLayout.SetLayoutFlags(outerLayout, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(outerLayout, new Rectangle(0, 0, 1, 1));
			_absoluteLayout.Children.Add(outerLayout);
			AbsoluteLayout.SetLayoutFlags(_searchFab, AbsoluteLayoutFlags.PositionProportional);
			AbsoluteLayout.SetLayoutBounds(_searchFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
			_absoluteLayout.Children.Add(_searchFab);

			Content = new EStackLayout() { Children = { _absoluteLayout }, VerticalOptions = LayoutOptions.FillAndExpand };

			// The page opens collapsed: the From/To summary is shown above the scan box and the
			// item list.
			SetHeaderEnabled(false);
		}

		protected override void InitBindings()
		{
			_fromLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.SelectedFromName));
			_toLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.SelectedToName));
			_moveListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Items));
			_moveListView.SetBinding(HeightRequestProperty, nameof(ViewModel.ListHeight));
			_fromCenterLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.FromCostCenterIsVisible));
			_fromCodeLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.FromCostCodeIsVisible));
			_toCenterLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.ToCostCenterIsVisible));
			_toCodeLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.ToCostCodeIsVisible));
			_notesLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.MoveInfoLayoutIsVisible));
			_doneButton.SetBinding(IsVisibleProperty, nameof(ViewModel.MoveInfoLayoutIsVisible));
			_moveContentLayout.SetBinding(IsVisibleProperty, nameof(ViewModel.MoveContentLayoutIsVisible));

			_moveListView.ItemSelected += OnMoveItemSelected;

			// When the header is expanded, tapping From opens a location search; when collapsed,
			// the tap only expands the header. FinishedNavProcess runs in both branches to match
			// the IsNavigationAvailable check.
			_fromLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					if (ViewModel.MoveInfoLayoutIsVisible)
					{
						var result = new LocationSearchPage(false, false) { Title = "From" };
						result.ItemSelected += MoveSearchOnFromItemSelected;
						await NavigateTo(result, true);
					}
					else
					{
						SetHeaderEnabled(true);
					}
					AppInfo.FinishedNavProcess();
				}
			};

			_toLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					if (ViewModel.MoveInfoLayoutIsVisible)
					{
						var result = new LocationSearchPage(false, true) { Title = "To" };
						result.ItemSelected += MoveSearchOnToItemSelected;
						await NavigateTo(result, true);
					}
					else
					{
						SetHeaderEnabled(true);
					}
					AppInfo.FinishedNavProcess();
				}
			};

			_fromCodeLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					// Without an origin cost center there is nothing to list codes for, so the tap
					// does nothing.
					if (ViewModel.FromCostCenterId != Guid.Empty
					    || ViewModel.FromCostCenterModel != null)
					{
						
						// The full model is preferred when present, since it also carries
						// AllowSelectGlobalCostCodes; the bare id is the fallback.
						var result = ViewModel.FromCostCenterModel != null
							? new CostCodeListingPage(ViewModel.FromCostCenterModel)
							: new CostCodeListingPage(ViewModel.FromCostCenterId);
						result.SelectedCostItem += (sender, args) =>
						{

							// The origin center is checked again when the selection arrives, and
							// the code is discarded if no center is set at that moment.
							if (ViewModel.FromCostCenterId == Guid.Empty && ViewModel.FromCostCenterModel == null)
							{
								return;
							}

							ViewModel.FromCostCodeId = args.Id;
							ViewModel.FromCostCodeName = args.Name;
							ViewModel.Save();
						};
						await NavigateTo(result, true);
					}
					AppInfo.FinishedNavProcess();
				}
			};

			_fromCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.FromCostCodeName));

			_fromCenterLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					var result = new CostCenterListingPage();
					result.SelectedCostItem += (sender, args) =>
					{
						// Picking the same center again changes nothing and keeps its code. A
						// different center resets the code to the placeholder text and Guid.Empty,
						// because a code chosen under the old center no longer applies.
						if (ViewModel.FromCostCenterId != args.Id)
						{
							ViewModel.FromCostCenterId = args.Id;
							ViewModel.FromCostCenterName = args.Name;

							var costCenterModel = new CostCenterModel()
							{
								Id = args.Id,
								Name = args.Name,
								AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes
							};
							ViewModel.FromCostCenterModel = costCenterModel;
							ViewModel.FromCostCodeName = "Select Origin Cost Code";
							ViewModel.FromCostCodeId = Guid.Empty;
							ViewModel.Save();
						}
					};
					await NavigateTo(result, true);
					AppInfo.FinishedNavProcess();
				}
			};
			_fromCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.FromCostCenterName));

			_toCodeLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					// Destination twin of the origin cost-code tap; the selection handler here
					// does not re-check the center.
					if (ViewModel.ToCostCenterId != Guid.Empty
					    || ViewModel.ToCostCenterModel != null)
					{
						var result = ViewModel.ToCostCenterModel != null
							? new CostCodeListingPage(ViewModel.ToCostCenterModel)
							: new CostCodeListingPage(ViewModel.ToCostCenterId);
						result.SelectedCostItem += (sender, args) =>
						{
							ViewModel.ToCostCodeId = args.Id;
							ViewModel.ToCostCodeName = args.Name;
							ViewModel.Save();
						};
						await NavigateTo(result, true);
					}
					AppInfo.FinishedNavProcess();
				}
			};
			_toCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.ToCostCodeName));

			_toCenterLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					var result = new CostCenterListingPage();
					result.SelectedCostItem += (sender, args) =>
					{
						// Same reset rule as the origin center: only a different center clears the
						// destination code.
						if (ViewModel.ToCostCenterId != args.Id)
						{
							ViewModel.ToCostCenterId = args.Id;
							ViewModel.ToCostCenterName = args.Name;
							var costCenterModel = new CostCenterModel()
							{
								Id = args.Id,
								Name = args.Name,
								AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes
							};
							ViewModel.ToCostCenterModel = costCenterModel;

							ViewModel.ToCostCodeName = "Select Destination Cost Code";
							ViewModel.ToCostCodeId = Guid.Empty;
							ViewModel.Save();
						}
					};
					await NavigateTo(result, true);
					AppInfo.FinishedNavProcess();
				}
			};
			_toCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.ToCostCenterName));

			_notesLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable())
				{
					// The prompt is pre-filled with the current notes; cancelling leaves them
					// unchanged. The row itself shows NotesShort.
					var result =
						await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NotesConfig(null, null, ViewModel.Notes));
					if (result.Ok)
					{
						ViewModel.Notes = result.Text;
						ViewModel.Save();
					}
					AppInfo.FinishedNavProcess();
				}
			};
			_notesLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.NotesShort));

			// "Next" collapses the header back to the From/To summary and shows the scan box and
			// list again.
			_doneButton.Clicked += (s, e) => SetHeaderEnabled(false);

			// After every refresh, the scan box is refocused if the last item came from typed
			// text.
			ViewModel.FinishedRefreshing += (s, e) =>
			{
				FocusScanBox();
			};
			_scannerListener.NoResults += OnNoScanResults;
			_scannerListener.SingleItemScanned += OnScannedSingleItem;
			_scannerListener.ItemsScanned += OnScannedItems;
			_scanLayout.Entry.Completed += SearchByTextInput;
			_scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
			_scanLayout.ClickableImage.Clicked += ScanWithCamera;
			CameraScannedBarcode += OnCameraScannedBarcode;

			ViewModel.TicketFailed += (sender, args) =>
			{
				// A blank reason gives just "Move Request Failed"; the reason "timeout" gives
				// "Move Request Failed - timeout".
				var reason = String.IsNullOrWhiteSpace(args) ? "" : " - " + args;
				ShowAlert("Move Request Failed" + reason, "Please try again");
			};

			ViewModel.NegativeQuantity += (sender, args) =>
			{
				ShowAlert("This transaction will create a negative stock value.", null);
			};

			// After a successful submit, the view model is cleared and the header is expanded so
			// the next request starts with its locations.
			ViewModel.TicketSubmitted += (sender, args) =>
			{
				ShowToast("Your Move Ticket has been submitted", "Success", 5);
				ViewModel.Clear();
				SetHeaderEnabled(true);

				_scanLayout.Entry.Text = string.Empty;
			};

			ViewModel.FinishedRefreshing += (s, e) =>
			{
				if (_shouldShowItemToast)
				{
					ShowMoveTicketItemToast();
					_shouldShowItemToast = false;
				}

			};

			// Loads the initial state; OnAppearing refreshes again each time the page is shown.
			ViewModel.Refresh();
		}

		/// <summary>
		/// Reached both from the listener and from SearchByCode when nothing matches. The listener
		/// is restarted at the end in either case.
		/// </summary>
		void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
		{
			_scannerListener.Stop();
			ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
			FocusScanBox();
			_scannerListener.Start();
		}

		/// <summary>
		/// Wedge input arrives as one whole string and takes the same search path as typed text,
		/// without setting _scanBoxUsed.
		/// </summary>
		async void OnScanBoxTextChanged(object sender, string e)
		{
			await SearchByCode(e);
		}

		/// <summary>
		/// Asset and kit items go straight to AddItem. Quantity and material items need a source
		/// location, so that decision is queued on the main thread. The returned task therefore
		/// finishes once the work is queued, not when the item is added.
		/// </summary>
		async Task ProcessItem(Guid itemId, ItemType itemType)
		{
			var moveTicketFromId = ViewModel.GetMoveTicketFrom();
			var hasExplicitFrom = ViewModel.GetMoveTicketHasExplicitFrom();

			if (itemType == ItemType.QuantityItem || itemType == ItemType.MaterialItem)
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					// A FROM location that exists but was not picked explicitly must be confirmed.
					// Answering Yes records it as explicit; answering No falls through to the
					// assignment page below.
					if (moveTicketFromId.HasValue && !hasExplicitFrom)
					{
						if (await ConfirmImplicitFrom())
						{
							hasExplicitFrom = true;
							ViewModel.SetMoveTicketHasExplicitFrom(hasExplicitFrom);
						}
					}

					if (moveTicketFromId.HasValue && hasExplicitFrom)
					{
						await CheckForMultipleOwners(itemType, moveTicketFromId.Value, itemId);
					}
					else if (AppInfo.IsNavigationAvailable())
					{
						// No confirmed FROM location, so let the user pick where the quantity comes from.
						var assignmentPage = new QuantityAssignmentSelectPage(itemId, itemType, false);
						await Navigation.PushAsync(assignmentPage);
						// The assignment supplies the source: "Employee" maps to "E" and any other
						// type to "L". Its InvKeyHash is passed on so the ownership check can
						// reuse it.
						assignmentPage.SelectedAssignment += async (sender, args) =>
						{
							var locationType = args.LocationType == "Employee" ? "E" : "L";
							ViewModel.UpdateFrom(args.Id, locationType, true);
							await CheckForMultipleOwners(itemType, args.Id, itemId, args.InvKeyHash);
						};
						AppInfo.FinishedNavProcess();
					}
				});
			}
			else
			{
				await AddItem(itemId, itemType);
			}
		}


		/// <summary>
		/// First throws on an empty list; SearchByCode only calls this handler when exactly one
		/// item matched.
		/// </summary>
		async void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
		{
			_scanLayout.Entry.Text = string.Empty;
			var item = e.Items.First();
			var itemId = item.Id;
			var itemType = item.ItemTypeName.ToItemType();

			await ProcessItem(itemId, itemType);

		}

		/// <summary>
		/// Item1 of the view model's result says whether the item has more than one owner at
		/// fromId. With a single owner, a hash passed in from the assignment page takes precedence
		/// over Item2. With several owners, the ownership page supplies both the hash and the
		/// quantity.
		/// </summary>
		async Task CheckForMultipleOwners(ItemType itemType, Guid fromId, Guid itemId, string invKeyHash = null)
		{
			var result = await ViewModel.HasMultipleOwners(fromId, itemId);
			if (!result.Item1)
			{
				await AddItem(itemId, itemType, !invKeyHash.IsNullOrEmpty() ? invKeyHash : result.Item2);
				return;
			}

			if (AppInfo.IsNavigationAvailable())
			{
				var qPage = new QuantityOwnershipSelectPage(itemId, fromId, "Move Ticket");
				await Navigation.PushAsync(qPage);
				qPage.SelectedQuantityOwnership += async (sender, args) =>
				{
					await AddItem(itemId, itemType, args.InvKeyHash, args.ChosenQuantity);
				};
				AppInfo.FinishedNavProcess();
			}
		}

		/// <summary>
		/// Runs on the main thread. A null chosenQuantity defaults to 1 and triggers a quantity
		/// prompt for quantity and material items; cancelling aborts the add. For example, an
		/// ownership choice of 5 adds 5 with no prompt, while a unique item adds 1 with no prompt.
		/// </summary>
		async Task AddItem(Guid itemId, ItemType itemType, string invKeyHash = null, int? chosenQuantity = null)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				Int32 quantity = chosenQuantity ?? 1;

				if (chosenQuantity == null)
				{
					// If the item is a quantity or material...
					if (itemType == ItemType.QuantityItem || itemType == ItemType.MaterialItem)
					{
						// Prompt user to specify quantity.
						var quantityResult = await QuantityPromptHelper.GetQuantity(this);
						// If the user clicks cancel don't add the item.
						if (quantityResult.OkPressed)
						{
							quantity = quantityResult.Value;
						}
						else
						{
							return;
						}
					}
				}

				// If the item is an asset or kit...
				if (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
				{
					// If the item is already in the move ticket
					if (ViewModel.UniqueItemExistsOnMoveTicket(itemId))
					{
						// ...display an error toast and get out.
						ShowToast("Item Has Already Been Added");
						return;
					}
				}

				// Add item to ticket. AddToMoveTicket handles ignoring certification issues.
				var itemAdded = await ViewModel.AddToMoveTicket(itemId, itemType, quantity, PromptIgnoreCertificationIssues, PromptMeterReading, PromptIgnoreDoNotTransfer, invKeyHash);

				// A null result counts as not added. A success sets the toast flag and refreshes;
				// the refresh handler shows the toast.
				if (itemAdded ?? false)
				{
					// If the item is successfully added flag the toast and refresh the items list.
					_shouldShowItemToast = true;
					ViewModel.Refresh();
				}
			});
		}

		async Task<bool> ConfirmImplicitFrom()
		{
			// Returns true only for "Yes"; the location named in the prompt comes from the view
			// model.
			return await
				DisplayAlert("Confirm FROM location?",
					$"Is this item coming from {ViewModel.GetMoveTicketFromName()}", "Yes",
					"No");
		}

		/// <summary>
		/// Several matches open a modal picker. When it closes with a selection, the picker is
		/// popped and only the first chosen item is processed. With nothing selected, this handler
		/// does nothing more.
		/// </summary>
		void OnScannedItems(object sender, ItemsScannedEventArgs e)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				_scanLayout.Entry.Text = string.Empty;
				if (AppInfo.IsNavigationAvailable())
				{
					var scanPage = new TransferItemSearchPage(false, e.Items, null, true, true)
					{
						CloseText = "Close"
					};
					await NavigateTo(scanPage, true);
					scanPage.Closed += (s, items) =>
					{
						Device.BeginInvokeOnMainThread(async () =>
						{
							var itemsList = items.ToList();
							if (itemsList.Count() > 0)
							{
								IsBusy = true;
								// We already know the 'Modal' page is open so we pop
								await Navigation.PopModalAsync();
								var item = itemsList[0];
								await ProcessItem(item.ItemId, item.ItemType);

								IsBusy = false;
							}
						});
					};
					AppInfo.FinishedNavProcess();
				}
			});
		}

		/// <summary>
		/// The expanded height is three fixed rows (From, To, Notes) plus one per visible cost row,
		/// plus the Next button. With both origin cost rows visible, that is 5 × CellHeightSmall +
		/// ButtonHeightMedium. Collapsed, the height is two rows for From and To. ForceLayout
		/// applies the new height at once.
		/// </summary>
		void SetHeaderEnabled(bool expanded)
		{
			ViewModel.MoveInfoLayoutIsVisible = expanded;
			ViewModel.MoveContentLayoutIsVisible = !expanded;
			// Use 3 + fromLocs (cost center and/or cost code) for fixed + dynamic length elements
			int numberOfHeaderLabels = 3;
			if (ViewModel.FromCostCenterIsVisible){ numberOfHeaderLabels++; }
			if (ViewModel.FromCostCodeIsVisible){ numberOfHeaderLabels++; }
			if (ViewModel.ToCostCenterIsVisible){ numberOfHeaderLabels++; }
			if (ViewModel.ToCostCodeIsVisible){ numberOfHeaderLabels++; }
			
			_moveInformationLayout.HeightRequest = expanded ? AppInfo.Material.Size.CellHeightSmall * numberOfHeaderLabels + AppInfo.Material.Size.ButtonHeightMedium : AppInfo.Material.Size.CellHeightSmall * 2;

			ForceLayout();
		}

		void MoveSearchOnToItemSelected(object sender, ItemSelectedEventArgs args)
		{
			ViewModel.UpdateTo(args.Id, args.Value);
		}

		void MoveSearchOnFromItemSelected(object sender, ItemSelectedEventArgs args)
		{
			ViewModel.UpdateFrom(args.Id, args.Value, true);
		}

		async void OnMoveItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Setting SelectedItem back to null fires ItemSelected again. The pattern check fails
			// for null, so that second call only resets the selection, which lets the same row be
			// tapped again.
			if (((ListView)sender).SelectedItem is DeletableCardViewCellModel item)
			{
				ViewModel.LogAction(LogActionType.ItemSelect, "Item: " + item.Title + " ID: " + item.Id);
				await ShowItemActionSheet(item);
			}
			((ListView)sender).SelectedItem = null;
		}

		async Task ShowItemActionSheet(DeletableCardViewCellModel item)
		{
			// Buttons appear as View Details, then Change Quantity (only for quantity and material
			// items), then Remove Item. Cancel or dismissing the sheet matches no case.
			var buttons = new List<string> { "View Details", "Remove Item" };

			if (item.Type == ItemType.QuantityItem || item.Type == ItemType.MaterialItem)
			{
				buttons.Insert(1, "Change Quantity");
			}

			var action = await DisplayActionSheet(null, "Cancel", null, buttons.ToArray());
			switch (action)
			{
				case "View Details":
					if (AppInfo.IsNavigationAvailable())
					{
						var result = new ItemDetailPage(item.Id, item.Type);
						await NavigateTo(result);
						AppInfo.FinishedNavProcess();
					}

					break;
				case "Change Quantity":
					{
						// The prompt starts at the item's current quantity, or 1 if it has none.
						var quantityResult = await QuantityPromptHelper.GetQuantity(this, item.QuantityValue ?? 1);

						if (quantityResult.OkPressed)
						{
							ViewModel.UpdateItemQuantity(quantityResult.Value, item.Id);
						}
					}

					break;
				case "Remove Item":
					if (await DisplayAlert("Remove Item", "This will remove the item from the Move Ticket", "Yes", "Cancel"))
					{
						ViewModel.DeleteItemAndroid(item);
					}

					break;
			}
		}

		async void ShowMoreActionSheet()
		{
			var buttons = new List<string> { "Discard this Ticket" };
			// Submit is offered only when the view model allows it; Search is added only on iOS.
			if (ViewModel.CanSubmit)
			{
				buttons.Add("Submit Ticket");
			}

			if (Device.RuntimePlatform == "iOS")
			{
				buttons.Add("Search");
			}

			var action = await DisplayActionSheet(null, "Cancel", null, buttons.ToArray());
			switch (action)
			{
				case "Submit Ticket":
					// Submission stops if the user declines to ignore certification issues.
					// Success or failure is reported later through TicketSubmitted or
					// TicketFailed.
					var canSubmit = await ViewModel.CanIgnoreCertIssues(PromptIgnoreCertificationIssues);

					if (!canSubmit)
					{
						break;
					}

					ViewModel.SubmitTicket();
					break;
				case "Discard this Ticket":
					ClearTicket();
					break;
				case "Search":
					OpenSearchPage();
					break;
			}
		}

		/// <summary>
		/// Triggered when the entry is completed; whitespace-only text is ignored. The entry is
		/// cleared only after the search finishes, and the flag makes the next refresh return focus
		/// to it.
		/// </summary>
		async void SearchByTextInput(object sender, EventArgs args)
		{
			if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
			{
				_scanBoxUsed = true;
				await SearchByCode(_scanLayout.Entry.Text);
				_scanLayout.Entry.Text = string.Empty;
			}
		}

		async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
		{
			// The camera flag is passed through to GetScannedItems.
			await SearchByCode(e.Barcode, true);
		}

		/// <summary>
		/// The code is searched as a single term. The result picks the handler: 0 matches shows the
		/// no-results alert, 1 match processes the item directly, and 2 or more open the picker.
		/// </summary>
		async Task SearchByCode(string code, bool fromCamera = false)
		{
			var searchTerms = new List<string> { code };
			var items = await ViewModel.GetScannedItems(searchTerms, fromCamera: fromCamera);

			var itemsEventArgs = new ItemsScannedEventArgs(searchTerms, items, ScanType.Barcode);

			if (items.Count == 0)
			{
				OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
			}
			else if (items.Count == 1)
			{
				OnScannedSingleItem(this, itemsEventArgs);
			}
			else
			{
				OnScannedItems(this, itemsEventArgs);
			}
		}

		void ShowMoveTicketItemToast()
		{
			ShowToast("Item Added to Move Ticket", "Item Added");
		}

		/// <summary>
		/// A request that CanClear is discarded only after confirmation; declining leaves it
		/// untouched. Otherwise it is cleared without asking. In both discard cases navigation
		/// returns home.
		/// </summary>
		async void ClearTicket()
		{
			if (ViewModel.CanClear)
			{
				if (await DisplayAlert("Discard this ticket?", "This will permantly discard all your work and this ticket.", "Discard", "Cancel"))
				{
					ViewModel.ClearTicket();
					ResetNavigationToHome();
				}
				return;
			}

			ViewModel.ClearTicket();
			ResetNavigationToHome();
		}

		public void FocusScanBox()
		{
			if (_scanBoxUsed)
			{
				_scanLayout.FocusEntry();
				_scanBoxUsed = false;
			}
		}

		/// <summary>
		/// The listener is started on appear and stopped on disappear, so scans made while another
		/// page covers this one are not handled here.
		/// </summary>
		protected override void OnAppearing()
		{
			ViewModel.Refresh();
			base.OnAppearing();
			_scannerListener.Start();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			_scannerListener.Stop();
		}

		private async void OpenSearchPage()
		{
			if (AppInfo.IsNavigationAvailable())
			{
				// Opens the suggestion search set to tools, as a modal page.
				var result = new SuggestionResultPage(false);
				result.SetSuggestionType(SuggestionType.Tools);
				await NavigateTo(result, true);
				AppInfo.FinishedNavProcess();
			}

		}
	  
	}
}
