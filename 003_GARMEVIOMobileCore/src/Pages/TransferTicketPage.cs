/*
 * Builds and drives the page where a transfer ticket's origin and destination, their cost centers
 * and cost codes, responsible party, deliverer, return date, document number and notes are
 * entered. Every field row is bound to a property of TransferTicketViewModel. Tapping a row opens
 * a selection page, date picker or text prompt whose result is written back to the view model,
 * followed by Save. Barcodes from the hardware scanner listener or the camera are looked up
 * through the view model and routed by result count: none, one or many. Whether a scan fills From
 * or To depends on which scan icon was tapped last.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Page for one transfer ticket; its visible values come from bindings, so code here mostly
    /// writes to the view model and relies on change notification to update the rows.
    /// </summary>
    public class TransferTicketPage : BasePage
    {
        /// <summary>
        /// The From and To rows are scanner layouts: besides the row tap they expose a
        /// ClickableImage that starts a camera scan for that side.
        /// </summary>
        private MultipleLabelScannerLayout _fromLayout;
        private MultipleLabelLayout _fromCostCenterLayout;
        private MultipleLabelLayout _fromCostCodeLayout;
        private MultipleLabelScannerLayout _toLayout;
        private MultipleLabelLayout _toCostCenterLayout;
        private MultipleLabelLayout _toCostCodeLayout;
        private MultipleLabelLayout _toResponsiblePartyLayout;
        private MultipleLabelLayout _deliveredByLayout;
        /// <summary>
        /// Return date is the one row edited in place with a DatePicker instead of a separate page
        /// or prompt.
        /// </summary>
        private LabelPickerLayout _returnDateLayout;
        private MultipleLabelLayout _documentNoLayout;
        private MultipleLabelLayout _notesLayout;
        
        private EStackLayout _transferInformationLayout;
        private EStackLayout _cancelFocusLayout;
        private AbsoluteLayout _absoluteLayout;
        private ToolbarItem _nextToolbarItem;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// Cast of BindingContext, which Init sets; it is null until then, so every member below
        /// that touches ViewModel needs the binding context in place first.
        /// </summary>
        private TransferTicketViewModel ViewModel => BindingContext as TransferTicketViewModel;
        /// <summary>
        /// Listens for hardware scans while the page is on screen; OnAppearing starts it and
        /// OnDisappearing stops it.
        /// </summary>
        private readonly EntityScannerListener _scannerListener;


        /// <summary>
        /// With resetPage true the ticket is wiped immediately after construction, and the return
        /// date row is reset to its placeholder state.
        /// </summary>
        public TransferTicketPage(bool resetPage)
        {
            // Created before InitBase because InitBindings subscribes to this listener's events.
            _scannerListener = new EntityScannerListener(false);
            InitBase();
            if (resetPage)
            {
                // Relies on InitBase having set BindingContext through Init; otherwise ViewModel
                // is null here.
                ViewModel.Clear();
                RefreshLayoutData(false);
            }
        }

        /// <summary>
        /// Each page instance gets a new TransferTicketViewModel; ticket data shared between
        /// instances has to come from the view model itself.
        /// </summary>
        public override void Init()
        {
            BindingContext = new TransferTicketViewModel();
        }

        /// <summary>
        /// Creates the toolbar, the eleven field rows in display order and the scrollable
        /// container; values, visibility and colours are attached later in InitBindings.
        /// </summary>
        protected override void InitVisual()
        {
            AddToolbarItem("CANCEL", "", true, ClearTicket);
            // The inline action is empty; tapping NEXT runs whatever the bound
            // ContinueTicketCommand does.
            _nextToolbarItem = AddToolbarItem("NEXT", "", true, (() =>
            {
                
            }), "Next Toolbar Item");
            _nextToolbarItem.SetBinding(MenuItem.CommandProperty, "ContinueTicketCommand");

            // Uses FillAndExpand both ways so the proportional child below can take the full page
            // area.
            _absoluteLayout = new AbsoluteLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };


            _fromLayout = new MultipleLabelScannerLayout
            {
                AutomationId = "TransferTicket_From",
                LabelText = "From",
                SelectorVisible = true,
                ImageSource = AppInfo.Material.Icons.ScanIcon,
            };

            _fromCostCenterLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_FromCostCenter",
                LabelText = "Cost Center",
                SelectorVisible = true,
            };

            _fromCostCodeLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_FromCostCode",
                LabelText = "Cost Code",
                SelectorVisible = true,
            };

            _toLayout = new MultipleLabelScannerLayout
            {
                AutomationId = "TransferTicket_To",
                LabelText = "To",
                SelectorVisible = true,
                ImageSource = AppInfo.Material.Icons.ScanIcon,
            };

            _toCostCenterLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_ToCostCenter",
                LabelText = "Cost Center",
                SelectorVisible = true,
            };

            _toCostCodeLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_ToCostCode",
                LabelText = "Cost Code",
                SelectorVisible = true,
            };

            _toResponsiblePartyLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_ResponsibleParty",
                LabelText = "Responsible Party",
                SelectorVisible = true,
            };

            _deliveredByLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_DeliveredBy",
                LabelText = "Delivered By",
                SelectorVisible = true,
            };

            // The picker starts hidden and the placeholder text shows until the row is tapped or
            // RefreshLayoutData finds a stored date.
            _returnDateLayout = new LabelPickerLayout {
                AutomationId = "TransferTicket_ReturnDate",
                LabelText = "Return Date",
                PlaceholderText = "Enter Optional Date",
                DatePickerVisible = false,
                SelectorVisible = true,
            };

            _documentNoLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_DocumentNo",
                LabelText = "Document No.",
                SelectorVisible = true,
                DetailLabelTextColor = AppInfo.Material.Colour.PrimaryDark,
            };

            _notesLayout = new MultipleLabelLayout
            {
                AutomationId = "TransferTicket_Notes",
                HeightRequest = AppInfo.Material.Size.CellHeightMedium,
                LabelText = "Notes",
                SelectorVisible = true,
                DetailLabelTextColor = AppInfo.Material.Colour.PrimaryDark,
            };

            // Row order here is the on-screen order; visibility bindings in InitBindings hide
            // groups of rows without removing them from this list.
            _transferInformationLayout = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = ViewModel.LayoutSpacing,
                Children =
                    {
                        _fromLayout,
                        _fromCostCenterLayout,
                        _fromCostCodeLayout,
                        _toLayout,
                        _toCostCenterLayout,
                        _toCostCodeLayout,
                        _toResponsiblePartyLayout,
                        _deliveredByLayout,
                        _returnDateLayout,
                        _documentNoLayout,
                        _notesLayout,
                    }
            };

            // Height comes from the view model, but SetHeaderEnabled also assigns HeightRequest
            // directly when the header is expanded or collapsed.
            _transferInformationLayout.SetBinding(VisualElement.HeightRequestProperty, "ControlLayoutHeightRequest");

            _cancelFocusLayout = new EStackLayout { IsEnabled = false };

            // Flags All with bounds (0,0,1,1) make the info layout fill the whole AbsoluteLayout
            // at proportional size one.
            AbsoluteLayout.SetLayoutFlags(_transferInformationLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_transferInformationLayout, new Rectangle(0, 0, 1, 1));
            _absoluteLayout.Children.Add(_transferInformationLayout);

            AbsoluteLayout.SetLayoutFlags(_cancelFocusLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_cancelFocusLayout, new Rectangle(0, 0, 1, 1));

            // Wrapped in a ScrollView so the expanded set of rows can exceed the screen height.
            Content = new ScrollView()
            {
                Content = _absoluteLayout
            };
        }

        /// <summary>
        /// Attaches bindings, tap handlers and scan handlers to the views built in InitVisual, so
        /// that method must run first or the fields are still null.
        /// </summary>
        protected override void InitBindings()
        {
            // The view model raises this to move on to item selection; the page reacts by
            // navigating to the transfer item listing.
            ViewModel.ShouldGotoItemSelectionPage += delegate { GotoItemListingPage(); };

            _fromLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextProperty, "SelectedFromName");
            _toLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextProperty, "SelectedToName");

            // Rows are shown or hidden in groups: the four cost rows and responsible party each
            // have their own flag, while deliverer, return date, document number and notes all
            // follow TransferInfoVisible.
            _fromCostCenterLayout.SetBinding(VisualElement.IsVisibleProperty, "FromInfoVisible");
            _fromCostCodeLayout.SetBinding(VisualElement.IsVisibleProperty, "FromCostCodeVisible");
            _toCostCenterLayout.SetBinding(VisualElement.IsVisibleProperty, "ToInfoVisible");
            _toCostCodeLayout.SetBinding(VisualElement.IsVisibleProperty, "ToCostCodeVisible");
            _toResponsiblePartyLayout.SetBinding(VisualElement.IsVisibleProperty, "ToResponsiblePartyVisible");
            _deliveredByLayout.SetBinding(VisualElement.IsVisibleProperty, "TransferInfoVisible");
            _returnDateLayout.SetBinding(VisualElement.IsVisibleProperty, "TransferInfoVisible");
            _documentNoLayout.SetBinding(VisualElement.IsVisibleProperty, "TransferInfoVisible");
            _notesLayout.SetBinding(VisualElement.IsVisibleProperty, "TransferInfoVisible");

            _fromLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextColorProperty, "SelectedFromColour");
            _toLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextColorProperty, "SelectedToColour");
            _fromCostCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "FromCostCenterColour");
            _fromCostCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "FromCostCodeColour");
            _toCostCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "ToCostCenterColour");
            _toCostCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "ToCostCodeColour");
            _toResponsiblePartyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "ToResponsiblePartyColour");
            _deliveredByLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "DeliveredByColour");

            _fromLayout.SetBinding(MultipleLabelScannerLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _toLayout.SetBinding(MultipleLabelScannerLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _fromCostCenterLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _fromCostCodeLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _toCostCenterLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _toCostCodeLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _toResponsiblePartyLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _deliveredByLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _returnDateLayout.SetBinding(LabelPickerLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _documentNoLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");
            _notesLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "FieldLayoutOrientation");

            _fromLayout.SetBinding(MultipleLabelScannerLayout.LabelFontSizeProperty, "FromFontSize");
            _toLayout.SetBinding(MultipleLabelScannerLayout.LabelFontSizeProperty, "ToFontSize");

            // From row: with the details section visible it opens a location search; otherwise the
            // tap only expands the header through SetHeaderEnabled.
            _fromLayout.Clicked += async (s, e) =>
            {
                // IsNavigationAvailable and FinishedNavProcess are paired in every handler here;
                // each path that passes the check ends with FinishedNavProcess.
                if (AppInfo.IsNavigationAvailable()) {
                    if  (ViewModel.TransferInfoVisible) {
                        var search = new LocationSearchPage(false, false, false) {
                            Title = "From"
                        };
                        // The search page reports a choice through ItemSelected, which feeds
                        // ViewModel.UpdateFrom.
                        search.ItemSelected += TransferSearchOnFromItemSelected;
                        await NavigateTo(search);
                    }
                    else {
                        SetHeaderEnabled(true);
                    }

                    AppInfo.FinishedNavProcess();
                }
            };
            
            // Hardware scan results arrive through these three events and use the same handlers
            // that SearchByCode calls for camera scans.
            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;
            
            _fromLayout.ClickableImage.Clicked += ScanWithCameraLocal;
            // ButtonLabelFor tags each scan icon so ScanWithCameraLocal can record which side,
            // FROM or TO, the next camera result is for.
            _fromLayout.ClickableImage.ButtonLabelFor = "FROM";
            
            _toLayout.ClickableImage.Clicked += ScanWithCameraLocal;
            _toLayout.ClickableImage.ButtonLabelFor = "TO";

            // Camera results from the base page enter here and go through SearchByCode.
            CameraScannedBarcode += OnCameraScannedBarcode;
            
            // To row: same pattern as From, but the selection goes to ViewModel.UpdateTo.
            _toLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    if (ViewModel.TransferInfoVisible) {
                        var search = new LocationSearchPage(false, true, false) { Title = "To" };
                        search.ItemSelected += TransferSearchOnToItemSelected;
                        await NavigateTo(search);
                    }
                    else
                    {
                        SetHeaderEnabled(true);
                    }

                    AppInfo.FinishedNavProcess();
                }
            };

            _fromCostCenterLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    var activity = new CostCenterListingPage();
                    // A new cost center is applied only if its Id differs from the current one;
                    // choosing the same center again leaves the cost code unchanged.
                    activity.SelectedCostItem += (sender, args) =>
                    {
                        if (ViewModel.FromCostCenterId != args.Id) {
                            // Keeping a model with AllowSelectGlobalCostCodes lets the cost code
                            // page be opened from the model instead of only the Id.
                            var costCenter = new CostCenterModel { Id = args.Id, Name = args.Name, AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes };

                            ViewModel.FromCostCenterId = args.Id;
                            ViewModel.FromCostCenterName = args.Name;
                            ViewModel.FromCostCenterModel = costCenter;

                            // Changing the center discards the cost code: the name returns to the
                            // prompt text and the Id to Guid.Empty, so a code from the old center
                            // is not kept.
                            ViewModel.FromCostCodeName = "Select Origin Cost Code";
                            ViewModel.FromCostCodeId = Guid.Empty;

                            ViewModel.Save();
                        }
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _fromCostCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "FromCostCenterName");

            // Cost code selection needs a cost center first; with neither an Id nor a model set,
            // the tap is ignored.
            _fromCostCodeLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    if (ViewModel.FromCostCenterId == Guid.Empty && ViewModel.FromCostCenterModel == null) {
                        // The navigation guard is still released on this early return; without it
                        // later taps would fail the IsNavigationAvailable check.
                        AppInfo.FinishedNavProcess();
                        return;
                    }
                    // Prefers the stored model when present and otherwise opens the listing by the
                    // bare cost center Id.
                    var activity = ViewModel.FromCostCenterModel != null ? new CostCodeListingPage(ViewModel.FromCostCenterModel) : new CostCodeListingPage(ViewModel.FromCostCenterId);
                    // Any chosen code is stored and saved, even one equal to the current value.
                    activity.SelectedCostItem += (sender, args) =>
                    {
                        ViewModel.FromCostCodeId = args.Id;
                        ViewModel.FromCostCodeName = args.Name;
                        ViewModel.Save();
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _fromCostCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "FromCostCodeName");

            // Destination cost center: mirrors the origin handler, resetting the destination cost
            // code to its prompt text when the center changes.
            _toCostCenterLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    var activity = new CostCenterListingPage();
                    activity.SelectedCostItem += (sender, args) =>
                    {
                        if (ViewModel.ToCostCenterId != args.Id) {
                            var costCenter = new CostCenterModel
                            {
                                Id = args.Id,
                                Name = args.Name,
                                AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes
                            };
                            ViewModel.ToCostCenterId = args.Id;
                            ViewModel.ToCostCenterName = args.Name;
                            ViewModel.ToCostCenterModel = costCenter;

                            ViewModel.ToCostCodeName = "Select Destination Cost Code";
                            ViewModel.ToCostCodeId = Guid.Empty;

                            ViewModel.Save();
                        }
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _toCostCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "ToCostCenterName");

            _toCostCodeLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    // Same precondition as the origin cost code: a destination cost center must be
                    // chosen first.
                    if (ViewModel.ToCostCenterId == Guid.Empty && ViewModel.ToCostCenterModel == null) {
                        AppInfo.FinishedNavProcess();
                        return;
                    }
                    var activity = ViewModel.ToCostCenterModel != null ? new CostCodeListingPage(ViewModel.ToCostCenterModel) : new CostCodeListingPage(ViewModel.ToCostCenterId);
                    activity.SelectedCostItem += (sender, args) =>
                    {
                        ViewModel.ToCostCodeId = args.Id;
                        ViewModel.ToCostCodeName = args.Name;
                        ViewModel.Save();
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _toCostCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "ToCostCodeName");

            // Responsible party and deliverer both use the employee search in ticket selection
            // mode; only the page title and the target properties differ.
            _toResponsiblePartyLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    var activity = new EmployeeSearchSelectionPage(EmployeeListingType.TicketSelection, null, null) { Title = "Select Responsible Party" };
                    activity.SelectedEmployee += (sender, args) =>
                    {
                        ViewModel.ToResponsiblePartyId = args.Id;
                        ViewModel.ToResponsiblePartyName = args.Name;
                        ViewModel.Save();
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _toResponsiblePartyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "ToResponsiblePartyName");
            
            _deliveredByLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    var activity = new EmployeeSearchSelectionPage(EmployeeListingType.TicketSelection, null, null) { Title = "Select Delivery Name" };
                    activity.SelectedEmployee += (sender, args) =>
                    {
                        ViewModel.DeliveredById = args.Id;
                        ViewModel.DeliveredByName = args.Name;
                        ViewModel.Save();
                    };

                    await NavigateTo(activity);
                    AppInfo.FinishedNavProcess();
                }
            };
            _deliveredByLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "DeliveredByName");
            
            // The picked date is written when the picker loses focus, not when the row is tapped.
            _returnDateLayout.DatePicker.Unfocused += (s, e) =>
            {
                // SpecifyKind only relabels the date as UTC; the date and time values are not
                // converted.
                ViewModel.ReturnDate = DateTime.SpecifyKind(_returnDateLayout.DatePicker.Date, DateTimeKind.Utc);
                ViewModel.Save();
            };
            // Tapping swaps the placeholder for the picker, preloads the stored date or else
            // today's date, and focuses it to open the picker.
            _returnDateLayout.Clicked += (s, e) =>
            {
                _returnDateLayout.PlaceholderVisible = false;
                _returnDateLayout.DatePicker.IsVisible = true;
                _returnDateLayout.DatePicker.Date = ViewModel.ReturnDate ?? DateTime.Now.Date;
                _returnDateLayout.DatePicker.Focus();
            };

            _documentNoLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    // The prompt handles OK or cancel; only OK changes the document number.
                    await ShowPrompt(CreatePromptType.DocumentNumber);
                    AppInfo.FinishedNavProcess();
                }
            };
            // The row shows the short form of the document number from DocumentNoShort.
            _documentNoLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "DocumentNoShort");

            _notesLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable()) {
                    await ShowPrompt(CreatePromptType.Notes);
                    AppInfo.FinishedNavProcess();
                }
            };
            // The row shows NotesShort, while the prompt is prefilled with the full Notes text.
            _notesLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "NotesShort");

            // Refreshes the view model after all bindings are attached so the rows get their first
            // values.
            ViewModel.Refresh();
        }

        /// <summary>
        /// Switches between the compact header (only From and To) and the full set of fields,
        /// trading TransferInfoVisible against TransferContentVisible.
        /// </summary>
        private void SetHeaderEnabled(bool expanded)
        {
            ViewModel.TransferInfoVisible = expanded;
            ViewModel.TransferContentVisible = !expanded;
            // Expanded height is nine small cells plus one medium cell plus a medium button;
            // collapsed is two small cells. With a small cell of 40, a medium cell of 80 and a
            // button of 50 this gives 360 + 80 + 50 = 490 against 80.
            _transferInformationLayout.HeightRequest = expanded ? (AppInfo.Material.Size.CellHeightSmall * 9) + AppInfo.Material.Size.CellHeightMedium + AppInfo.Material.Size.ButtonHeightMedium : AppInfo.Material.Size.CellHeightSmall * 2;
            // When collapsing, RefreshLayoutData(false) hides the date picker and shows the
            // placeholder even if a return date is stored.
            RefreshLayoutData(expanded);
            ForceLayout();
        }

        private void TransferSearchOnFromItemSelected(object sender, ItemSelectedEventArgs args)
        {
            // Every From choice, from location search or scanning, ends here.
            ViewModel.UpdateFrom(args.Id, args.Value, true);
        }

        private void TransferSearchOnToItemSelected(object sender, ItemSelectedEventArgs args)
        {
            // Every To choice, from location search or scanning, ends here.
            ViewModel.UpdateTo(args.Id, args.Value);
        }

        private async void GotoItemListingPage()
        {
            if (AppInfo.IsNavigationAvailable()) {
                // Passes the chosen destination name to the item listing page.
                var page = new TransferItemListingPage(ViewModel.SelectedToName, false);
                await NavigateTo(page, false);
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Refreshes the view model on every return to the page and redraws the return date in
        /// expanded form before scanning resumes.
        /// </summary>
        protected override void OnAppearing()
        {
            ViewModel.Refresh();
            RefreshLayoutData(true);
            base.OnAppearing();
            // Starting the listener after base.OnAppearing keeps hardware scanning active only
            // while this page is showing.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stopping here keeps scans from reaching this page while another page, such as a
            // search page, is on top.
            _scannerListener.Stop();
        }

        /// <summary>
        /// Only a confirmed discard clears the ticket; Cancel leaves all data untouched.
        /// </summary>
        private async void ClearTicket()
        {
            if (await DisplayAlert("Discard this ticket?", "This will permantly discard all your work and this ticket.", "Discard", "Cancel"))
            {
                ViewModel.Clear();
                RefreshLayoutData(false);
            }
        }

        /// <summary>
        /// Syncs the return date row with the view model: the picker shows only when a date is
        /// stored and expanded is true; in every other case it is hidden and reset.
        /// </summary>
        private void RefreshLayoutData(bool expanded)
        {
            if (ViewModel.ReturnDate.HasValue && expanded) {
                _returnDateLayout.DatePicker.Date = ViewModel.ReturnDate.Value;
                _returnDateLayout.DatePicker.IsVisible = true;
                _returnDateLayout.PlaceholderVisible = false;
            }
            else {
                // default(DateTime) clears the picker so no old date remains behind the
                // placeholder.
                _returnDateLayout.DatePicker.Date = default(DateTime);
                _returnDateLayout.DatePicker.IsVisible = false;
                _returnDateLayout.PlaceholderVisible = true;
            }


        }

        /// <summary>
        /// Shows the text prompt for the chosen field; any other CreatePromptType value does
        /// nothing.
        /// </summary>
        private async System.Threading.Tasks.Task ShowPrompt(CreatePromptType promptType)
        {
            switch (promptType)
            {
                case CreatePromptType.DocumentNumber:
                    var documentNoResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.DocumentNumberConfig(null, ViewModel.DocumentNo));
                    if (documentNoResult.Ok) {
                        // Keeps at most the first ten characters: "ABCDEFGHIJKL" gives
                        // Math.Min(10, 12) = 10 and stores "ABCDEFGHIJ", while "AB" gives
                        // Math.Min(10, 2) = 2 and is stored whole.
                        ViewModel.DocumentNo = documentNoResult.Text.Substring(0, Math.Min(10, documentNoResult.Text.Length));
                        ViewModel.Save();
                    }
                    break;
                case CreatePromptType.Notes:
                    var notesResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NotesConfig(null, null, ViewModel.Notes));
                    if (notesResult.Ok) {
                        ViewModel.Notes = notesResult.Text;
                        ViewModel.Save();
                    }
                    break;
            }
        }
        /// <summary>
        /// Async void because it is an event handler; it hands the barcode to SearchByCode.
        /// </summary>
        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }
        
        
        /// <summary>
        /// Looks up entities for the code and dispatches on the count: zero to the no-result alert,
        /// exactly one straight to the From or To field, more than one to a pick list.
        /// </summary>
        private async System.Threading.Tasks.Task SearchByCode(string code, bool fromCamera = false)
        {
            var entitiesAvailable = await ViewModel.GetEntities(code);

            if (!entitiesAvailable.Entities.Any()) {
                // Passes a null second argument, because no entities were found.
                OnNoScanResults(this, new ScannedBarcodeEventArgs(code, null));
            }
            else if (entitiesAvailable.Entities.Count() == 1) {
                OnScannedSingleEntity(this, entitiesAvailable);
            }
            else {
                OnScannedEntities(this, entitiesAvailable);
            }
        }

        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            // The listener is stopped while the alert is shown and started again after ShowAlert
            // returns.
            _scannerListener.Stop();

            ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");

            _scannerListener.Start();
        }

        /// <summary>
        /// Several matches open TransferEntitySearchPage on the main thread; the user's pick is
        /// routed to From or To by _scannerListenerFor.
        /// </summary>
        private void OnScannedEntities(object sender, EntitiesScannedEventArgs e)
        {
            var entitySearch = new TransferEntitySearchPage(e.Entities, false);
            
            Device.BeginInvokeOnMainThread(async () => {
                if (AppInfo.IsNavigationAvailable()) {
                    entitySearch.CloseText = "Done";
                    await NavigateTo(entitySearch);

                    // A scan counts as FROM only when the last tagged scan icon contained "FROM";
                    // an empty tag and "TO" both go to the To field.
                    if (_scannerListenerFor.Contains("FROM")) {
                        entitySearch.ItemSelected += TransferSearchOnFromItemSelected;
                    }
                    else {
                        entitySearch.ItemSelected += TransferSearchOnToItemSelected;
                    }
                    
                    AppInfo.FinishedNavProcess();
                }
            });
        }

        /// <summary>
        /// Side ("FROM" or "TO") that the next scan result fills, set only by ScanWithCameraLocal;
        /// hardware scans reuse the last value, and before any camera tap it is empty, which routes
        /// to To.
        /// </summary>
        private string _scannerListenerFor = "";

        /// <summary>
        /// A single match is applied directly on the main thread, with no confirmation step.
        /// </summary>
        private void OnScannedSingleEntity(object sender, EntitiesScannedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                setNewLocation(e.Entities.First());
            });
        }
        /// <summary>
        /// Converts a scanned card model to ItemSelectedEventArgs (Title to Name, Id and Value
        /// copied) and sends it through the same From or To handlers that the search pages use.
        /// </summary>
        internal void setNewLocation(CardViewCellModel model)
        {
            ItemSelectedEventArgs args = new ItemSelectedEventArgs { Name = model.Title, Id = model.Id, Value = model.Value };
            if (_scannerListenerFor.Contains("FROM")) {
                TransferSearchOnFromItemSelected(this, args);
            }
            else {
                TransferSearchOnToItemSelected(this, args);
            }
        }

        /// <summary>
        /// Records which scan icon was tapped and, if the view model allows camera use, starts a
        /// camera scan whose result comes back through CameraScannedBarcode.
        /// </summary>
        public async void ScanWithCameraLocal(object sender, EventArgs e)
        {
            // Exact type comparison: only a sender whose runtime type is EImageButton updates the
            // side; other senders leave the previous value.
            if (sender.GetType() == typeof(EImageButton)) {
                EImageButton imageButton = (EImageButton) sender;
                _scannerListenerFor = imageButton.ButtonLabelFor;
            }
            
            // When the camera may not be used no scan starts, but the side chosen above is still
            // recorded.
            if (await ViewModel.CanUseCamera())
            {
                await ScanWithCamera();
            }
        }
    }
}
