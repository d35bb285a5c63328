/*
 * Builds a page for logging one equipment usage entry. An item is found by typing, by a
 * keyboard-wedge scanner or by the camera, and the user fills in start and end dates, cost center,
 * operator and hours used before submitting through AddEquipmentUsageLogViewModel. Init sets that
 * view model as the BindingContext, and InitVisual reads it for the operator text and the row
 * spacing, so it must already be set when InitVisual runs. Every search path ends in SearchByCode,
 * which sends zero, one or several matches to an alert, a direct add or a selection page. The
 * scanner listener runs only while the page is visible and is paused around dialogs and adds.
 */
using Acr.UserDialogs;
using System;
using System.Text;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.EquipmentUsageLog;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages.EquipmentUsageLog
{
    /// <summary>
    /// Form page for one new usage entry; fields live in the view model, and the page does
    /// validation, navigation and scan routing.
    /// </summary>
    public class AddEquipmentUsageLogPage : BasePage
    {
        /// <summary>
        /// Text box with a camera icon; typed text, wedge input and camera clicks all start from
        /// here.
        /// </summary>
        private EntryClickableImageLayout _scanLayout;
        /// <summary>
        /// Created once in the constructor and reused across appearances; its three events are
        /// subscribed in InitBindings.
        /// </summary>
        private readonly ItemScannerListener _scannerListener;

        /// <summary>
        /// Set only by a completed typed search, and consumed by FocusScanBox, so focus goes back
        /// to the box once, after a manual entry, and not after wedge or camera scans.
        /// </summary>
        private bool _scanBoxUsed;

        private AbsoluteLayout _absoluteLayout;
        private EListView _listView;
        private MultipleLabelLayout _itemNumberLayout;
        private MultipleLabelLayout _descriptionLayout;
        private MultipleLabelLayout _costCenterLayout;
        private MultipleLabelLayout _operatorLayout;
        private MultipleLabelLayout _hoursUsedLayout;
        private LabelDateTimePickerLayout _startDateLayout;
        private LabelDateTimePickerLayout _endDateLayout;
        private EButton _cancelButton;
        private EButton _submitButton;
        private EStackLayout _moveContentLayout;
        private EStackLayout _equipmentUsageInformationLayout;

        /// <summary>
        /// The readonly listener can only be assigned here, and the flag starts false so nothing
        /// grabs focus before the user types.
        /// </summary>
        public AddEquipmentUsageLogPage() 
        {
            _scannerListener = new ItemScannerListener();
            _scanBoxUsed = false;

            InitBase();
        }

        /// <summary>
        /// Casts with "as", so it yields null if the BindingContext is anything other than the
        /// model Init creates; every handler below dereferences it without a check.
        /// </summary>
        AddEquipmentUsageLogViewModel ViewModel => BindingContext as AddEquipmentUsageLogViewModel;

        /// <summary>
        /// Each page instance gets its own fresh view model, so entries are not shared with other
        /// open pages.
        /// </summary>
        public override void Init()
        {
            BindingContext = new AddEquipmentUsageLogViewModel();
        }

        protected override void InitVisual()
        {
            // Entry with a clickable image; the image's Clicked event opens the camera scan and
            // the Entry's Completed event runs a text search.
            _scanLayout = new EntryClickableImageLayout
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = "Enter or Scan Items"
            };

            // Read-only row whose detail text is bound to ItemNumber, filled after an item is
            // added.
            _itemNumberLayout = new MultipleLabelLayout
            {
                AutomationId = "AddEquipmetUsage_ItemNumber",
                LabelText = "Item Number",
                SelectorVisible = true,
            };

            _descriptionLayout = new MultipleLabelLayout()
            {
                AutomationId = "AddEquipmetUsage_Description",
                LabelText = "Description",
                SelectorVisible = true,
            };

            // Both date pickers start at midnight today and display a 12-hour clock with AM/PM;
            // ClassId keeps the two pickers apart.
            _startDateLayout = new LabelDateTimePickerLayout()
            {
                ClassId = "startDate",
                LabelText = "Start Date",
                DatePickerVisible = true,
                SelectorVisible = true,
                DatePickerDate = DateTime.Now.Date,
                DateTimeFormate = "MM/dd/yyyy hh:mm tt"
            };

            _endDateLayout = new LabelDateTimePickerLayout()
            {
                ClassId = "endDate",
                LabelText = "End Date",
                DatePickerVisible = true,
                SelectorVisible = true,
                DatePickerDate = DateTime.Now.Date,
                DateTimeFormate = "MM/dd/yyyy hh:mm tt"
            };

            _costCenterLayout = new MultipleLabelLayout
            {
                AutomationId = "AddEquipmetUsage_CostCenter",
                LabelText = "Cost Center",
                SelectorVisible = true,
            };

            // The operator name is seeded from the view model here; the binding set at the end of
            // InitBindings keeps it updated afterwards.
            _operatorLayout = new MultipleLabelLayout
            {
                AutomationId = "AddEquipmetUsage_Operator",
                LabelText = "Operator",
                DetailLabelText = ViewModel.OperatorName,
                SelectorVisible = true,
            };

            // Tapping this row opens the hours prompt in ShowPrompt instead of an inline editor.
            _hoursUsedLayout = new MultipleLabelLayout
            {
                AutomationId = "AddEquipmetUsage_HoursUsed",
                LabelText = "Hours Used",
                SelectorVisible = true,
            };

            // Submit and Cancel have a fixed width of 100 so they sit side by side at the same
            // size.
            _submitButton = new EButton()
            {
                Text = "Submit",
                BackgroundColor = AppInfo.Material.Colour.Brand,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "Submit"

            };

            _cancelButton = new EButton()
            {
                Text = "Cancel",
                BackgroundColor = AppInfo.Material.Colour.FadeGrey,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "CancelButton"

            };

            // Scrolling is turned off and the height is bound to ListHeight, so the list grows to
            // fit its cards and the outer ScrollView does all the scrolling.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(CardViewCell)),
                HasUnevenRows = true,
                Scrollable = false
            };

            // Puts the scan box above the list of added items, with extra bottom padding
            // separating them.
            _moveContentLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, (double)AppInfo.Material.Size.PaddingSmall),
                Children = {
                    new StackLayout()
                    {
                        // Bottom padding only, leaving a gap between the scan box and the first
                        // card.
                        Padding = new Thickness(0, 0, 0, (double)AppInfo.Material.Size.PaddingLarge),
                        Orientation = StackOrientation.Vertical,
                        Children = {
                            _scanLayout
                        }
                    },
                    _listView
                }
            };

            // Holds the seven field rows in display order; spacing comes from the view model so
            // rows follow its layout settings.
            _equipmentUsageInformationLayout = new EStackLayout()
            {
                Padding = new Thickness(0, (double)AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = (double)ViewModel.LayoutSpacing,
                Children = {
                    _itemNumberLayout,
                    _descriptionLayout,
                    _startDateLayout,
                    _endDateLayout,
                    _costCenterLayout,
                    _operatorLayout,
                    _hoursUsedLayout
                }
            };

            // Height is bound to the view model, and SetHeaderEnabled also assigns it directly at
            // the end of InitVisual.
            _equipmentUsageInformationLayout.SetBinding(VisualElement.HeightRequestProperty, "ControlLayoutHeightRequest");


            // The absolute layout has a single child, a vertical stack holding the scan area, the
            // fields, a spacer and the button row.
            _absoluteLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = {
                    new EStackLayout(){
                        // On Android the spacer BoxView keeps HeightRequest -1, meaning no
                        // explicit request; on other platforms it is collapsed to zero size and
                        // made transparent.
                        VerticalOptions = LayoutOptions.Start,
                        Children = {
                            _moveContentLayout,
                            _equipmentUsageInformationLayout,
                            Device.RuntimePlatform == Device.Android
                            ? new BoxView() { HeightRequest = -1 }
                            : new BoxView() { HeightRequest = 0, WidthRequest = 0,Color=Color.Transparent},
                            new EStackLayout(){
                                Padding = new Thickness(0, 5, 0, (double)AppInfo.Material.Size.PaddingSmall),
                                VerticalOptions = LayoutOptions.Start,
                                HorizontalOptions = LayoutOptions.Center,
                                Orientation = StackOrientation.Horizontal,
                                Spacing = 15,
                                Children = {
                                    _submitButton,
                                    _cancelButton
                                }
                            },
                       }
                    }
                }
            };

            // Proportional flags with bounds (0, 0, 1, 1) stretch the stack to the full width and
            // height of the absolute layout.
            AbsoluteLayout.SetLayoutFlags(_absoluteLayout.Children[0], AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_absoluteLayout.Children[0], new Rectangle(0, 0, 1, 1));

            // Wrapping everything in a ScrollView lets the whole form scroll as one piece, since
            // the list itself cannot scroll.
            Content = new ScrollView()
            {
                Content = _absoluteLayout
            };
            SetHeaderEnabled();
        }
        /// <summary>
        /// Sets the field block height as a fixed multiple of the small cell height: with
        /// CellHeightSmall at 50 it becomes 11 × 50 = 550, whatever the visibility bindings hide,
        /// then asks for a new layout pass.
        /// </summary>
        private void SetHeaderEnabled()
        {

            int childCount = 11;

            _equipmentUsageInformationLayout.HeightRequest = (AppInfo.Material.Size.CellHeightSmall * childCount);
            ForceLayout();

        }

        /// <summary>
        /// Also called directly by SearchByCode with the searched text. The listener is stopped so
        /// scans are not handled while the alert is up, and focus returns to the box only if the
        /// search came from typing.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            _scannerListener.Stop();
            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            FocusScanBox();
            _scannerListener.Start();
        }

        /// <summary>
        /// Called after a failed search and whenever the view model finishes refreshing; the flag
        /// reset means only the first of these after a typed search moves focus.
        /// </summary>
        public void FocusScanBox()
        {
            if (_scanBoxUsed)
            {
                _scanLayout.FocusEntry();
                _scanBoxUsed = false;
            }
        }

        /// <summary>
        /// Binding paths are plain strings matched against AddEquipmentUsageLogViewModel
        /// properties, so renaming a property there silently breaks the matching binding here.
        /// </summary>
        protected override void InitBindings()
        {
            _itemNumberLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "ItemNumber");

            _descriptionLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "Description");

            _hoursUsedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "HoursUsed");

            _costCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "SelectedCostCenterName");

            // Detail text colours come from the view model, which lets it mark fields such as the
            // operator, cost center and hours.
            _operatorLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "OperatorPartyColour");
            _costCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "CostCenterColour");
            _operatorLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "OperatorPartyColour");
            _hoursUsedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "HoursUsedColour");

            // Every row follows FieldLayoutOrientation, so the view model decides between
            // label-beside and label-above layouts in one place.
            _costCenterLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _operatorLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _descriptionLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");

            _startDateLayout.SetBinding(LabelDateTimePickerLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _endDateLayout.SetBinding(LabelDateTimePickerLayout.LayoutOrientationProperty, "FieldLayoutOrientation");

            _itemNumberLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _hoursUsedLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");

            // Only these five rows hide with EquipmentUsageInfoVisible; the two date rows are not
            // bound and stay visible.
            _itemNumberLayout.SetBinding(IsVisibleProperty, "EquipmentUsageInfoVisible");
            _descriptionLayout.SetBinding(IsVisibleProperty, "EquipmentUsageInfoVisible");
            _hoursUsedLayout.SetBinding(IsVisibleProperty, "EquipmentUsageInfoVisible");
            _costCenterLayout.SetBinding(IsVisibleProperty, "EquipmentUsageInfoVisible");
            _operatorLayout.SetBinding(IsVisibleProperty, "EquipmentUsageInfoVisible");

            // The list shows Items through CardViewCell, and its height follows ListHeight as
            // items are added.
            _listView.SetBinding(ListView.ItemsSourceProperty, "Items");
            _listView.SetBinding(VisualElement.HeightRequestProperty, "ListHeight");

            // Hardware scans arrive through the listener, while Enter in the box, wedge input and
            // the camera all go through SearchByCode, which raises the same three outcomes.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleItemScanned += OnScannedSingleItem;
            _scannerListener.ItemsScanned += OnScannedItems;
            _scanLayout.Entry.Completed += SearchByTextInput;
            _scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            _scanLayout.ClickableImage.Clicked += ScanWithCamera;

            CameraScannedBarcode += OnCameraScannedBarcode;

            // Refresh is called at the end of this method, after this handler is attached, so the
            // first refresh can also return focus.
            ViewModel.FinishedRefreshing += (s, e) => { FocusScanBox(); };

            // Each navigation handler checks IsNavigationAvailable and calls FinishedNavProcess
            // after its await, which keeps double taps from opening two pages.
            _costCenterLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    CostCenterListingPage costCentersPage = new CostCenterListingPage();
                    costCentersPage.SelectedCostItem += (object sender, SelectedCostItemEventArgs args) =>
                    {
                        // The cost center is only changed when a different id is chosen, so
                        // picking the current one leaves the name as it is.
                        if (ViewModel.CostCenterId != args.Id)
                        {
                            ViewModel.CostCenterId = args.Id;
                            ViewModel.SelectedCostCenterName = args.Name;
                        }
                    };
                    await NavigateTo(costCentersPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            _operatorLayout.Clicked += async (s,e) => 
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // Unlike the cost center, the operator id and name are overwritten on every
                    // selection, even if the same person is picked again.
                    EmployeeSearchSelectionPage page = new EmployeeSearchSelectionPage(ViewModels.EmployeeListingType.TicketSelection);
                    page.Title = "Select Operator";
                    page.SelectedEmployee += (object sender, EmployeeSearchSelectionPage.SelectedEmployeeEventArgs args) =>
                    {
                        ViewModel.OperatorId = args.Id;
                        ViewModel.OperatorName = args.Name;
                    };

                    await NavigateTo(page);
                    AppInfo.FinishedNavProcess();
                }
            };

            // The date part comes at midnight and the time is added as a TimeSpan: a date with
            // 14:30 on the time picker gives 14:30 that day. SpecifyKind only labels the value as
            // UTC and does not shift the clock time.
            _startDateLayout.DatePicker._datePicker.DateSelected += ( object sender, DateChangedEventArgs args) => 
            {
                // The new date is stored with the time the time picker holds.
                ViewModel.StartDate = DateTime.SpecifyKind(_startDateLayout.DatePicker._datePicker.Date + _startDateLayout.DatePicker._timePicker.Time,DateTimeKind.Utc);
            };

            // Runs on every property change of the time picker, not only Time, and rebuilds
            // StartDate by formatting the date and the time ("HH:mm", so seconds are dropped) into
            // one string and parsing it back.
            _startDateLayout.DatePicker._timePicker.PropertyChanged += delegate (object sender, System.ComponentModel.PropertyChangedEventArgs args)
            {
                ViewModel.StartDate = DateTime.Parse(DateTime.SpecifyKind(_startDateLayout.DatePicker._datePicker.Date, DateTimeKind.Utc).ToString("yyyy/MM/ddT") +
                    new DateTime(_startDateLayout.DatePicker._timePicker.Time.Ticks).ToString("HH:mm"));

            };

            // End date handlers mirror the start date pair, so EndDate and StartDate are built the
            // same way before Submit compares them.
            _endDateLayout.DatePicker._datePicker.DateSelected += (object sender, DateChangedEventArgs args) =>
            {
                // Selecting a new end date keeps the time the time picker holds.
                ViewModel.EndDate = DateTime.SpecifyKind(_endDateLayout.DatePicker._datePicker.Date + _endDateLayout.DatePicker._timePicker.Time, DateTimeKind.Utc);
            };

            _endDateLayout.DatePicker._timePicker.PropertyChanged += delegate (object sender, System.ComponentModel.PropertyChangedEventArgs args)
            {
                ViewModel.EndDate = DateTime.Parse(DateTime.SpecifyKind(_endDateLayout.DatePicker._datePicker.Date, DateTimeKind.Utc).ToString("yyyy/MM/ddT") +
                       new DateTime(_endDateLayout.DatePicker._timePicker.Time.Ticks).ToString("HH:mm"));

            };

            // The hours prompt is guarded like navigation so only one prompt can be open at a
            // time.
            _hoursUsedLayout.Clicked += async (object s, EventArgs e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await ShowPrompt();
                    AppInfo.FinishedNavProcess();
                }
            };

            _hoursUsedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "HoursUsed");

            // Clears the entered values first, then pushes a new EquipmentUsageLogPage on top of
            // this one instead of popping back.
            _cancelButton.Clicked += async (s, e) => 
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    ViewModel.Clear();
                    EquipmentUsageLogPage page = new EquipmentUsageLogPage();
                    await Navigation.PushAsync(page);
                    AppInfo.FinishedNavProcess();
                }
            };

            // Every check runs and appends its own line, so the user sees all missing fields at
            // once; for example, no item and zero hours give two lines in a single alert.
            _submitButton.Clicked += async (s,e) => 
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    StringBuilder message = new StringBuilder();
                    if (ViewModel.SelectedItemId == Guid.Empty)
                    {
                        message.Append("Please select an item.\n");
                    }

                    if (ViewModel.CostCenterId == Guid.Empty)
                    {
                        message.Append("Please select cost center.\n");
                    }

                    if (ViewModel.OperatorId == Guid.Empty)
                    {
                        message.Append("Please select operator\n");
                    }

                    // An end date equal to the start date passes; only an end strictly earlier
                    // than the start is rejected.
                    if (ViewModel.EndDate < ViewModel.StartDate)
                    {
                        message.Append("Please enter end date greater than start date\n");
                    }

                    // HoursUsed is rounded to two decimals in ShowPrompt, so an entry of 0 or
                    // 0.001 ends up as exactly 0 and is caught here.
                    if (ViewModel.HoursUsed == Convert.ToDecimal(0.0))
                    {
                        message.Append("Please enter hours used\n");
                    }


                    // Any message at all blocks the save; nothing is sent to the view model while
                    // a field is missing.
                    if (!string.IsNullOrEmpty(message.ToString()))
                    {
                        ShowAlert(message.ToString());
                    }
                    else
                    {
                        // The save reports through its string result: the exact, case-sensitive
                        // "success" means saved, a location-permission text becomes a short toast,
                        // and any other text is shown in full.
                        string response = await ViewModel.SaveEquipmentUsage();
                        if (response.Equals("success"))
                        {
                            // On success the view model is cleared before the new list page is
                            // pushed, so returning to this page shows an empty form.
                            ViewModel.Clear();
                            ShowAlert("Equipment Usage Log Created Successfully.");
                            EquipmentUsageLogPage page = new EquipmentUsageLogPage();
                            await Navigation.PushAsync(page);
                        }
                        else if (response.Contains("LocationWhenInUse permission was not granted"))
                        {
                            ShowToast("Failed: Location is turned off");
                        }
                        else
                        {
                            ShowToast($"ERROR: {response}");
                        }
                    }
                    // Reached after either the alert or the save, releasing the navigation guard
                    // in every outcome.
                    AppInfo.FinishedNavProcess();
                }
            };

            // These final bindings connect the cost center and operator detail text to the names
            // the selection pages write back.
            _costCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "SelectedCostCenterName");

            _operatorLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "OperatorName");

            ViewModel.Refresh();
        }

        /// <summary>
        /// Turns the matches into transfer choices and adds them right away; the listener is
        /// stopped during the add so a second scan cannot start another one.
        /// </summary>
        private void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            // The entry is cleared on the main thread, whichever thread raised the scan.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;
                var choices = ViewModel.GetTransferItemChoices(e.Items);
                _scannerListener.Stop();
                await AddItems(choices);
                _scannerListener.Start();
            });
        }

        /// <summary>
        /// Marks the view model busy only for the length of the add call.
        /// </summary>
        private async Task AddItems(System.Collections.Generic.List<TransferItemChoice> items)
        {
            ViewModel.IsBusy = true;
            await ViewModel.AddItemsToEquipmentLog(items);
            ViewModel.IsBusy = false;
        }

        /// <summary>
        /// Several matches open a selection page preloaded with them; the local handler adds
        /// whatever the user picked when it closes.
        /// </summary>
        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            void OnItemSelected(object s, System.Collections.Generic.List<TransferItemChoice> items)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Here the page's own IsBusy is toggled, not the view model's as in AddItems.
                    IsBusy = true;
                    await ViewModel.AddItemsToEquipmentLog(items);
                    IsBusy = false;
                });
            };

            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;

                // The first argument is false and the scanned items are passed in, with the close
                // button labelled "Done".
                TransferItemSearchPage transferSearch = new TransferItemSearchPage(false, e.Items);
                transferSearch.CloseText = "Done";

                if (AppInfo.IsNavigationAvailable())
                {
                    
                    await NavigateTo(transferSearch, true, true);
                    transferSearch.Closed += OnItemSelected;
                    AppInfo.FinishedNavProcess();
                }
            });
        }

        /// <summary>
        /// The only path that passes fromCamera as true.
        /// </summary>
        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// Blank or whitespace text is ignored. The flag is set before the search so a failed or
        /// refreshed result puts focus back in the box, and the text is cleared once the search has
        /// been awaited.
        /// </summary>
        private async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                _scanLayout.Entry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Wedge input is searched as-is and does not set the focus flag, so rapid hardware scans
        /// keep focus where it is.
        /// </summary>
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        /// <summary>
        /// Starting here and stopping in OnDisappearing means scans are only handled while this
        /// page is on screen, including after returning from a pushed selection page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        /// <summary>
        /// The prompt is prefilled with the current hours; cancelling leaves them unchanged.
        /// </summary>
        private async Task ShowPrompt()
        {
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.HoursConfig(null,null, Convert.ToString(ViewModel.HoursUsed)));
            if (result.Ok && decimal.TryParse(result.Text, out var hours))
            {
                // Rounds the entry to two decimals by formatting with "#.00" and parsing again.
                // Example: 2.345 becomes 2.35 and 0.5 becomes ".50", which is 0.5. Entering 0
                // formats as ".00", which parses to 0, so the submit check still sees no hours.
                // Text that is not a number leaves the hours as they were.
                ViewModel.HoursUsed = decimal.Parse(hours.ToString("#.00"));
            }
        }
        /// <summary>
        /// Wraps the code in a one-term list for the view model query, passing toolCodes as
        /// "UniqueTools".
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {

            var searchTerms = new System.Collections.Generic.List<string> { code };

            var items = await ViewModel.GetScannedItems(searchTerms, fromCamera: fromCamera, toolCodes: "UniqueTools");

            var args = new ItemsScannedEventArgs(searchTerms, items, ScanType.Barcode);


            // The result count picks the outcome: 0 goes to the no-results alert with the searched
            // code, 1 is added directly, and 2 or more open the selection page. The args built
            // above are only used in the last two cases.
            if (items.Count == 0)
            {
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code, null));
            }
            else if (items.Count == 1)
            {
                OnScannedSingleItem(this, args);
            }
            else
            {
                OnScannedItems(this, args);
            }
        }
    }
}
