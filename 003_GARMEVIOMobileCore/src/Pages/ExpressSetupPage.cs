/*
 * Builds the express check-out and check-in setup screen: a mode segment sits above rows for From,
 * To, cost center, cost code, responsible party and an optional return date, all bound to an
 * ExpressSetupViewModel. Tapping a row opens a search or listing page, and that page's selection
 * event writes the choice back into the view model. Changing the employee or responsible party
 * while in check-in mode clears the ticket. Barcodes from the hardware listener or the camera are
 * resolved through the view model and routed to the From or To handler by the last scan button
 * pressed. The listener runs only while the page is visible, and Next saves, adds employee items
 * and moves on to ExpressContentPage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ExpressSetupPage : BasePage
    {
        EStackLayout _layout;
        MultipleLabelScannerLayout _locationLayout;
        MultipleLabelLayout _costCenterLayout, _costCodeLayout, _responsiblePartyLayout;
        MultipleLabelScannerLayout _employeeSelectionLayout;
        ESegmentControl _inOutPicker;
        ToolbarItem _nextToolbarItem;
        LabelPickerLayout _returnDateLayout;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        /// <summary>
        /// Resolves to null if BindingContext is not an ExpressSetupViewModel; InitVisual reads it,
        /// so Init must have set the context before then.
        /// </summary>
        private ExpressSetupViewModel ViewModel => BindingContext as ExpressSetupViewModel;
        private readonly Scanner.EntityScannerListener _scannerListener;
        /// <summary>
        /// Holds the ButtonLabelFor of the last scan button pressed ("FROM" or "TO").
        /// setNewLocation and OnScannedEntities send results to the location handler only when it
        /// contains "FROM", and to the To handler otherwise.
        /// </summary>
        private string _scannerListenerFor = "";

        public ExpressSetupPage()
        {
            // The listener is created ahead of InitBase so that it exists when InitBindings
            // attaches its NoResults and scan handlers.
            _scannerListener = new Scanner.EntityScannerListener(false);

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ExpressSetupViewModel();
        }

        protected override void InitVisual()
        {
            // Cancel asks for confirmation before discarding the ticket; Next's action is empty
            // because its command comes from the NextPageCommand binding below.
            AddToolbarItem("CANCEL", "", true, ResetTicket, "");
            _nextToolbarItem = AddToolbarItem("NEXT", "", true, () => { },
                accessibilityLabel: "Express Next Toolbar Item");

            _nextToolbarItem.SetBinding(MenuItem.CommandProperty, "NextPageCommand");

            _inOutPicker = new ESegmentControl { OffTintColor = AppInfo.Material.Colour.SecondaryDark, TintColor = AppInfo.Material.Colour.Brand };
            _inOutPicker.AddSegment("Check Out", true);
            _inOutPicker.AddSegment("Check In", true);
            // Segment index 0 is Check Out and index 1 is Check In, the same mapping the
            // SelectedSegmentChanged handler uses.
            _inOutPicker.SelectedSegment = ViewModel.IsExpressCheckIn ? 1 : 0;

            _locationLayout = new MultipleLabelScannerLayout { LabelText = "From", SelectorVisible = true, ImageSource = AppInfo.Material.Icons.ScanIcon };
            _employeeSelectionLayout = new MultipleLabelScannerLayout { LabelText = "To", SelectorVisible = true, ImageSource = AppInfo.Material.Icons.ScanIcon };
            _costCenterLayout = new MultipleLabelLayout { LabelText = "Cost Center", SelectorVisible = true };
            _costCodeLayout = new MultipleLabelLayout { LabelText = "Cost Code", SelectorVisible = true };
            _responsiblePartyLayout = new MultipleLabelLayout { LabelText = "Responsible Party", SelectorVisible = true };
            _returnDateLayout = new LabelPickerLayout { LabelText = "Return Date", PlaceholderText = "Enter Optional Date", DatePickerVisible = false, SelectorVisible = true };

            var innerLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, Children = { _inOutPicker } };
            _layout = new EStackLayout
            {
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = ViewModel.LayoutSpacing,
                Children = { _locationLayout, _employeeSelectionLayout, _costCenterLayout, _costCodeLayout, _responsiblePartyLayout, _returnDateLayout }
            };
            // The height of the row stack follows the view model's ControlLayoutHeightRequest.
            _layout.SetBinding(VisualElement.HeightRequestProperty, "ControlLayoutHeightRequest");

            Content = new EStackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { innerLayout, _layout }
            };
            // Shows the stored return date if there is one, otherwise the placeholder.
            RefreshDateLayout();
        }

        protected override void InitBindings()
        {
            _locationLayout.SetBinding(MultipleLabelScannerLayout.LabelTextProperty, "LocationLabelText");
            _employeeSelectionLayout.SetBinding(MultipleLabelScannerLayout.LabelTextProperty, "EmployeelLabelText");
            _employeeSelectionLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextColorProperty, "EmployeeColour");
            _locationLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextColorProperty, "LocationColour");
            _costCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "CostCenterColour");
            _costCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "CostCodeColour");
            _responsiblePartyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, "ResponsiblePartyColour");
            _employeeSelectionLayout.SetBinding(MultipleLabelScannerLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            _locationLayout.SetBinding(MultipleLabelScannerLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            _costCenterLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            _costCodeLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            _responsiblePartyLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            _returnDateLayout.SetBinding(LabelPickerLayout.LayoutOrientationProperty, "ControlLayoutOrientation");
            // Cost center and cost code have separate visibility flags, so the cost code row can
            // be hidden while the cost center row stays shown.
            _costCenterLayout.SetBinding(VisualElement.IsVisibleProperty, "CostControlsVisible");
            _costCodeLayout.SetBinding(VisualElement.IsVisibleProperty, "CostCodeControlVisible");
            _responsiblePartyLayout.SetBinding(VisualElement.IsVisibleProperty, "ResponsiblePartyVisible");

            _employeeSelectionLayout.SetBinding(MultipleLabelScannerLayout.LabelFontSizeProperty, "EmployeeFontSize");
            _locationLayout.SetBinding(MultipleLabelScannerLayout.LabelFontSizeProperty, "LocationFontSize");

            // From opens a stock point search, and its ItemSelected updates the location through
            // TransferSearchOnLocationItemSelected.
            _locationLayout.Clicked += async (s, e) =>
            {
                // Each row handler checks IsNavigationAvailable before pushing a page and calls
                // FinishedNavProcess after the awaited navigation returns.
                if (AppInfo.IsNavigationAvailable())
                {
                    var stockPointSearchPage = new StockpointSearchPage();
                    stockPointSearchPage.ItemSelected += TransferSearchOnLocationItemSelected;
                    await NavigateTo(stockPointSearchPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            _locationLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextProperty, "LocationName");

            _scannerListener.NoResults += OnNoScanResults;
            _scannerListener.SingleEntityScanned += OnScannedSingleEntity;
            _scannerListener.EntitiesScanned += OnScannedEntities;

            // Both scan buttons share ScanWithCameraLocal, and ButtonLabelFor tells it which field
            // the camera result is meant for.
            _locationLayout.ClickableImage.Clicked += ScanWithCameraLocal;
            _locationLayout.ClickableImage.ButtonLabelFor = "FROM";
            _employeeSelectionLayout.ClickableImage.Clicked += ScanWithCameraLocal;
            _employeeSelectionLayout.ClickableImage.ButtonLabelFor = "TO";
            // Camera results come back through this event rather than from ScanWithCamera's return
            // value.
            CameraScannedBarcode += OnCameraScannedBarcode;

            _employeeSelectionLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // The current employee is captured before navigating, so the handler compares
                    // against the one in place when the picker opened. In check-in mode a
                    // different choice clears the ticket, while reselecting the same one keeps it.
                    var currentEmployeeId = ViewModel.EmployeeId;
                    var locationSelectionPage = new LocationSearchPage()
                    {
                        Title = "Select Location"
                    };

                    locationSelectionPage.ItemSelected += (sender, args) =>
                    {
                        ViewModel.UpdateEmployeeCostFields(args.Id, args.Name);

                        if (ViewModel.IsExpressCheckIn && args.Id != currentEmployeeId)
                            ViewModel.ClearTicket();

                    };

                    await NavigateTo(locationSelectionPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            _employeeSelectionLayout.SetBinding(MultipleLabelScannerLayout.DetailLabelTextProperty, "EmployeeName");

            _costCenterLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    var costCenterPickerPage = new CostCenterListingPage();
                    costCenterPickerPage.SelectedCostItem += (sender, args) =>
                    {
                        // Nothing happens unless a different cost center is chosen. The cost code
                        // is then reset to the prompt text and Guid.Empty so that no code from the
                        // previous center stays selected, and the view model is saved and
                        // refreshed.
                        if (ViewModel.CostCenterId != args.Id)
                        {
                            ViewModel.CostCenterId = args.Id;
                            ViewModel.CostCenterName = args.Name;
                            var cc = new CostCenterModel() { Id = args.Id, Name = args.Name, AllowSelectGlobalCostCodes = args.AllowSelectGlobalCostCodes };
                            ViewModel.CostCenterModel = cc;
                            ViewModel.CostCodeName = "Select Cost Code";
                            ViewModel.CostCodeId = Guid.Empty;
                            ViewModel.Save();
                            ViewModel.Refresh();
                        }
                    }; await NavigateTo(costCenterPickerPage);
                    AppInfo.FinishedNavProcess();

                }
            };
            _costCenterLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "CostCenterName");

            _costCodeLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // With neither a cost center model nor an id there is nothing to list codes
                    // for. FinishedNavProcess is still called on this early exit, as on the other
                    // paths that passed IsNavigationAvailable.
                    if (ViewModel.CostCenterModel == null && ViewModel.CostCenterId == Guid.Empty)
                    {
                        AppInfo.FinishedNavProcess();
                        return; // there is no cost center selected, cant show cost codes!
                    }

                    // Prefers the full CostCenterModel, which carries AllowSelectGlobalCostCodes
                    // when it was set from the cost center picker, and falls back to the bare id
                    // otherwise.
                    var costCodePickerPage = ViewModel.CostCenterModel != null ? new CostCodeListingPage(ViewModel.CostCenterModel) : new CostCodeListingPage(ViewModel.CostCenterId);
                    costCodePickerPage.SelectedCostItem += (sender, args) =>
                    {
                        ViewModel.CostCodeId = args.Id;
                        ViewModel.CostCodeName = args.Name;
                        ViewModel.Save();
                    }; await NavigateTo(costCodePickerPage);
                    AppInfo.FinishedNavProcess();

                }
            };
            _costCodeLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "CostCodeName");

            _responsiblePartyLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // Uses the same capture-and-compare as the To row: in check-in mode, choosing
                    // a different responsible party clears the ticket.
                    var currentResponsiblePartyId = ViewModel.ResponsiblePartyId;
                    var p = new EmployeeSearchSelectionPage(EmployeeListingType.TicketSelection);
                    p.Title = "Select Responsible Party";
                    p.SelectedEmployee += (object sender, EmployeeSearchSelectionPage.SelectedEmployeeEventArgs args) =>
                    {
                        ViewModel.UpdateResponsibleParty(args.Id, args.Name);

                        if (ViewModel.IsExpressCheckIn && args.Id != currentResponsiblePartyId)
                            ViewModel.ClearTicket();
                    };

                    await NavigateTo(p);
                    AppInfo.FinishedNavProcess();
                }
            };
            _responsiblePartyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, "ResponsiblePartyName");

            _inOutPicker.SelectedSegmentChanged += async (s, e) =>
            {
                // e is the newly selected segment index, so picking the mode already in effect
                // does nothing.
                var currentMode = ViewModel.IsExpressCheckIn ? 1 : 0;
                if (e == currentMode)
                    return;

                // The ticket is cleared before the mode flips, and only when there are no items or
                // the user agrees; otherwise the segment is set back to the current mode.
                if (await CanSwitchModes())
                {
                    ViewModel.ClearTicket();
                    ViewModel.IsExpressCheckIn = (e == 1);
                }
                else
                {
                    _inOutPicker.SelectedSegment = currentMode;
                }
            };

            // The view model raises this event to trigger navigation to the content page.
            ViewModel.ShouldGotoNextPage += (s, e) =>
            {
                GotoNextPage();
            };

            _returnDateLayout.DatePicker.Unfocused += (s, e) =>
            {
                // SpecifyKind only tags the picked date as UTC without shifting its value, and the
                // date is then saved at once.
                ViewModel.ReturnDate = DateTime.SpecifyKind(_returnDateLayout.DatePicker.Date, DateTimeKind.Utc);
                ViewModel.Save();
            };

            _returnDateLayout.Clicked += (s, e) =>
            {
                // Tapping the row swaps the placeholder for the picker, seeds it with the stored
                // date or today, and focuses it so the picker opens.
                _returnDateLayout.PlaceholderVisible = false;
                _returnDateLayout.DatePicker.IsVisible = true;
                _returnDateLayout.DatePicker.Date = ViewModel.ReturnDate ?? DateTime.Now.Date;
                _returnDateLayout.DatePicker.Focus();
            };
        }

        /// <summary>
        /// Returns true at once when the ticket has no items; otherwise it asks the user. The mode
        /// named is the current one, whose items would be lost: in check-in mode with items the
        /// prompt reads "Discard Check In?". DisplayAlert yields true for Discard.
        /// </summary>
        async Task<bool> CanSwitchModes()
        {
            if (!ViewModel.AnyTicketItems())
                return true;

            var otherMode = ViewModel.IsExpressCheckIn ? "In" : "Out";

            return await DisplayAlert("Discard Check " + otherMode + "?",
                                                 "This will discard all Check " + otherMode + " items on this ticket.",
                                                 "Discard",
                                                 "Cancel");
        }

        /// <summary>
        /// Shows the picker with the stored date only when a return date exists and expanded is
        /// true. Otherwise the picker is hidden and set to DateTime.MinValue, and the placeholder
        /// is shown; ResetTicket passes false to force the placeholder.
        /// </summary>
        private void RefreshDateLayout(bool expanded = true)
        {
            if (ViewModel.ReturnDate.HasValue & expanded)
            {
                _returnDateLayout.DatePicker.Date = ViewModel.ReturnDate.Value;
                _returnDateLayout.DatePicker.IsVisible = true;
                _returnDateLayout.PlaceholderVisible = false;
            }
            else
            {
                _returnDateLayout.DatePicker.Date = DateTime.MinValue;
                _returnDateLayout.DatePicker.IsVisible = false;
                _returnDateLayout.PlaceholderVisible = true;
            }
        }

        /// <summary>
        /// Handles From selections coming from the stock point search, the multi-result scan page
        /// and single scans, passing Id and Value to UpdateLocation.
        /// </summary>
        void TransferSearchOnLocationItemSelected(object sender, ItemSelectedEventArgs args)
        {
            ViewModel.UpdateLocation(args.Id, args.Value);
        }

        /// <summary>
        /// Handles To selections from scans in the same way as the To row's picker handler,
        /// clearing the ticket in check-in mode when the employee changes.
        /// </summary>
        void TransferSearchOnToItemSelected(object sender, ItemSelectedEventArgs args)
        {
            var currentEmpId = ViewModel.EmployeeId;

            ViewModel.UpdateEmployeeCostFields(args.Id, args.Name);
            if (ViewModel.IsExpressCheckIn && args.Id != currentEmpId)
                ViewModel.ClearTicket();
        }

        /// <summary>
        /// After confirmation the view model resets, and the date row returns to its placeholder
        /// whatever date might remain.
        /// </summary>
        async void ResetTicket()
        {
            if (await DisplayAlert("Discard this ticket?", "This will permantly discard all your work and this ticket.", "Discard", "Cancel"))
            {
                ViewModel.ResetTicket();
                RefreshDateLayout(false);
            }
        }

        /// <summary>
        /// Saves, then awaits AddEmployeeItems so those items are added before ExpressContentPage
        /// is built with the current mode, and navigates without animation.
        /// </summary>
        async void GotoNextPage()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ViewModel.Save();
                await ViewModel.AddEmployeeItems();
                await NavigateTo(new ExpressContentPage(ViewModel.IsExpressCheckIn), animated: false);
                AppInfo.FinishedNavProcess();
            }
        }

        protected override void OnAppearing()
        {
            // The view model refreshes before the date row so that the row reads the current
            // ReturnDate; the scanner starts only while the page is showing.
            ViewModel.Refresh();
            RefreshDateLayout();
            base.OnAppearing();
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            // Persists the check-in or check-out choice and stops the scanner so that scans do not
            // reach this page while another page is on top.
            ViewModel.SaveInOutMode();
            base.OnDisappearing();
            _scannerListener.Stop();
        }

        async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        private async Task SearchByCode(string code,
            bool fromCamera = false)
        {
            // The entity count picks the path: none shows the no-results alert, exactly one is
            // applied directly, and more than one opens a chooser page.
            var args = await ViewModel.GetEntities(code);

            if (!args.Entities.Any())
                OnNoScanResults(this, new Scanner.ScannedBarcodeEventArgs(code, null));
            else if (args.Entities.Count() == 1)
            {
                OnScannedSingleEntity(this, args);
            }
            else
            {
                OnScannedEntities(this, args);
            }
        }

        void OnNoScanResults(object sender, Scanner.ScannedBarcodeEventArgs e)
        {
            //Don't allow scanning while alert is opened
            _scannerListener.Stop();

            //await DisplayAlert - GUI Thread is halted by Reader
            //Show a regular alert
            ShowAlert("No locations found for '" + e.Barcode + "'.",
            "Scan Results");

            //If we want to restart the reader when the GUI thread is no longer frozen
            _scannerListener.Start();
        }

        void OnScannedEntities(object sender, Scanner.EntitiesScannedEventArgs e)
        {
            // The chooser page is built on the calling thread but pushed on the main thread; its
            // ItemSelected goes to the From or To handler according to the last scan button.
            var entitySearch = new ExpressEntitySearchPage(e.Entities, false);

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    entitySearch.CloseText = "Done";
                    await NavigateTo(entitySearch);

                    if (_scannerListenerFor.Contains("FROM"))
                        entitySearch.ItemSelected += TransferSearchOnLocationItemSelected;
                    else
                    {
                        entitySearch.ItemSelected += TransferSearchOnToItemSelected;
                    }

                    AppInfo.FinishedNavProcess();
                }
            });
        }

        void OnScannedSingleEntity(object sender, Scanner.EntitiesScannedEventArgs e)
        {
            // The first entity is applied on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                setNewLocation(e.Entities.First());
            });
        }

        internal void setNewLocation(CardViewCellModel model)
        {
            // Maps the card's Title to Name and carries Id and Value across, then routes to the
            // From handler when the last scan button was FROM, or to the To handler otherwise.
            var itemSelectedEventArgs = new ItemSelectedEventArgs() { Name = model.Title, Id = model.Id, Value = model.Value };

            if (_scannerListenerFor.Contains("FROM"))
            {
                TransferSearchOnLocationItemSelected(this, itemSelectedEventArgs);
                return;
            }

            TransferSearchOnToItemSelected(this, itemSelectedEventArgs);
        }

        public async void ScanWithCameraLocal(object sender, EventArgs e)
        {
            // The exact type check means only a sender of type EImageButton itself updates the
            // target field; any other sender leaves the previous target in place.
            if (sender.GetType() == typeof(EImageButton))
            {
                EImageButton s = (EImageButton)sender;
                _scannerListenerFor = s.ButtonLabelFor;
            }

            // The camera scan runs only if the view model allows camera use, and its barcode
            // arrives later through OnCameraScannedBarcode.
            if (await ViewModel.CanUseCamera())
                await ScanWithCamera();
        }
    }
}
