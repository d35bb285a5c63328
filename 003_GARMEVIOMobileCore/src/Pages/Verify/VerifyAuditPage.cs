/*
 * Shows the audit lines recorded for one item on a verify ticket and lets the user add count
 * records, change quantities and notes, remove counts and mark the item verified or unverified.
 * The page holds only the view state, and every change is passed to VerifyAuditViewModel, whose
 * events come back as toasts or as a pop of the page. Init must create the view model before
 * InitVisual and InitBindings run, because both read ViewModel. New counts go through a quantity
 * prompt, a confirmation when the count is zero, and an optional note prompt, and then reach
 * AddQuantityValue. A confirmed zero count also calls ToolbarVerifyItem. The overlay path shares
 * the two entry fields and the save button: GetChangeQuantityNotesView creates them, and
 * ShowOverlay then attaches their handlers.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Mobile.Core.Pages.Verify
{
    public class VerifyAuditPage : BasePage
    {
        /// <summary>
        /// Constructor arguments kept for later setup; _ticketId, _hash and _assignedTo go to the
        /// view model in Init, while _itemType chooses the toolbar, the layout and what selecting a
        /// row does.
        /// </summary>
        readonly Guid _ticketId;
        readonly Guid _lineId;
        readonly string _hash;
        readonly ItemType _itemType;
        readonly string _assignedTo;

        /// <summary>
        /// Created in InitVisual and bound in InitBindings, so InitBindings would hit null
        /// references if it ran first.
        /// </summary>
        AuditHeader _auditHeader;
        ELabel _expectedValueLabel;
        ELabel _countedValueLabel;
        EListView _listView;
        EFloatingButton _addFab;

        /// <summary>
        /// Shared by StartOverlayUnfocusTimer and StopOverlayUnfocusTimer: set when an overlay
        /// entry loses focus and cleared when one gains focus, so moving between the two entries
        /// within the delay keeps the overlay open.
        /// </summary>
        bool _shouldHideOverlayLayer = false;

        /// <summary>
        /// Stays null when the user cannot create verify tickets or when the iOS menu item is used
        /// instead; InitBindings checks for this.
        /// </summary>
        ToolbarItem _updateToolbarItem;

        // Change note Modal 
        EEntry _newNoteEntry;
        /// <summary>
        /// Replaced on each call to GetChangeQuantityNotesView; ShowOverlay and the save handler
        /// read whichever controls were built last.
        /// </summary>
        EEntry _newQuantityEntry;
        Button _saveButton;

        /// <summary>
        /// Uses an as-cast, so this is null until Init sets BindingContext.
        /// </summary>
        VerifyAuditViewModel ViewModel => BindingContext as VerifyAuditViewModel;

        /// <summary>
        /// The fields are assigned before InitBase so that any setup it starts can already read
        /// them.
        /// </summary>
        public VerifyAuditPage(Guid ticketId, string itemHash, Guid lineId, ItemType itemType, string assignedTo)
        {
            _lineId = lineId;
            _ticketId = ticketId;
            _hash = itemHash;
            _itemType = itemType;
            _assignedTo = assignedTo;
            InitBase();
        }

        /// <summary>
        /// The view model receives the ticket id, the item hash and the assignee; every later
        /// ViewModel access depends on this binding context.
        /// </summary>
        public override void Init()
        {
            BindingContext = new VerifyAuditViewModel(_ticketId, _hash, _assignedTo);
        }

        /// <summary>
        /// Toolbar items appear only for users who can create verify tickets. On iOS, for material
        /// and quantity items, one "more" icon opens OpenMenuActionSheet. In every other case a
        /// text-only item calls ToolbarAction, and its text is bound later to VerifyButtonText.
        /// </summary>
        protected override void InitVisual()
        {
            if (ViewModel.UserCanCreateVerifyTicket)
            {
                // For example, iOS with a UniqueItem takes the else branch, and Android always
                // does whatever the item type.
                if (Device.RuntimePlatform == Device.iOS && (_itemType == ItemType.MaterialItem || _itemType == ItemType.QuantityItem))
                {
                    AddToolbarItem("", "MoreIcon", invariant: true, () => { OpenMenuActionSheet(); }, "Sort Toolbar Item");
                }
                else
                {
                    _updateToolbarItem = new ToolbarItem("", "", () => { ToolbarAction(); });
                    this.ToolbarItems.Add(_updateToolbarItem);
                }
            }


            // define views

            _auditHeader = new AuditHeader();

            // Rows are uneven so that each card cell takes the height of its content.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(Cells.CardViewCell)),
                HasUnevenRows = true
            };

            #region define inflexible views

            // define quantity labels

            var expectedTitleLabel = new ELabel(false, false)
            {
                Text = "Expected:",
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.End
            };

            _expectedValueLabel = new ELabel(false, false)
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };

            // Each pair is given half the screen width, so "Expected" and "Counted" sit side by
            // side in one row.
            var expectedStackLayout = new EStackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,

                Children =
                {
                    expectedTitleLabel,
                    _expectedValueLabel
                }
            };

            var countedTitleLabel = new ELabel(false, false)
            {
                Text = "Counted:",
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.End
            };

            _countedValueLabel = new ELabel(false, false)
            {
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };

            var countedStackLayout = new EStackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,

                Children =
                {
                    countedTitleLabel,
                    _countedValueLabel
                }
            };

            // seperator view
            var separator = new BoxView
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width
            };

            // define static view
            var valueStack = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { expectedStackLayout, countedStackLayout }
            };

            #endregion

            // main container
            var mainContainer = new EStackLayout()
            {
                Children = { _auditHeader, _listView }
            };

            // Unique items have no expected or counted totals. For other types the totals row goes
            // in at index 1 and the separator at index 2, between the header at index 0 and the
            // list.
            if (_itemType != ItemType.UniqueItem)
            {
                mainContainer.Children.Insert(1, valueStack);
                mainContainer.Children.Insert(2, separator);
            }

            // ShowFabQuantityLayer is called with no note, so after the quantity it asks whether
            // to add an optional note.
            _addFab = new EFloatingButton
            {
                ImageName = AppInfo.Material.Icons.AddFab,
                Opacity = 1,
                Clicked = async (sender, args) => { 
                   await ShowFabQuantityLayer();
                }
            };

            // The main container fills the whole absolute layout proportionally, and the button is
            // placed at proportional position (1, 1), the bottom-right corner, at its natural
            // size.
            AbsoluteLayout.SetLayoutFlags(mainContainer, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainContainer, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(_addFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            var layout = new AbsoluteLayout();
            layout.Children.Add(mainContainer);

            // The floating button is added only on Android and only for non-unique items; on iOS
            // the same flow is reached through "Add Count Record" in the menu action sheet.
            if (Device.RuntimePlatform == Device.Android && _itemType != ItemType.UniqueItem)
            {
                layout.Children.Add(_addFab);
            }


            Content = layout;
        }

        protected override void InitBindings()
        {
            // Bindings are by property name on the view model, so renaming a view-model property
            // silently breaks the matching binding.
            _auditHeader.SetBinding(AuditHeader.ItemLabelProperty, nameof(ViewModel.ItemName));
            _auditHeader.SetBinding(AuditHeader.ManufacturerModelLabelProperty, nameof(ViewModel.ManufacturerName));
            _auditHeader.SetBinding(AuditHeader.BinLabelProperty, nameof(ViewModel.BinNumber));
            _auditHeader.SetBinding(AuditHeader.ItemNoProperty, nameof(ViewModel.ItemNumber));
            _auditHeader.SetBinding(AuditHeader.BarcodeProperty, nameof(ViewModel.Barcode));
            _auditHeader.SetBinding(AuditHeader.SerialNumberProperty, nameof(ViewModel.SerialNumber));
            _auditHeader.SetBinding(AuditHeader.ImageURLProperty, nameof(ViewModel.ImageUrl)); 
            _auditHeader.SetBinding(AuditHeader.VerifyStampVisibleProperty, nameof(ViewModel.ItemVerified));

            _expectedValueLabel.SetBinding(Label.TextProperty, nameof(ViewModel.ExpectedAmount));
            _countedValueLabel.SetBinding(Label.TextProperty, nameof(ViewModel.CountedAmount));

            _listView.SetBinding(EListView.ItemsSourceProperty, nameof(ViewModel.AuditItems));
            // Each selection is logged and guarded by the IsNavigationAvailable and
            // FinishedNavProcess pair. FinishedNavProcess runs only when the guard passed. The
            // selection is then cleared, so the same row can be tapped again.
            _listView.ItemSelected += async (sender, args) =>
            {
                // Rows that are not DeletableCardViewCellModel come out as null here and are only
                // deselected.
                var selectedItem = ((ListView)sender).SelectedItem as DeletableCardViewCellModel;

                if (selectedItem != null)
                {
                    ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {selectedItem.Title} ID: {selectedItem.Id}");

                    if (AppInfo.IsNavigationAvailable())
                    {
                        // open item
                        if (_itemType == ItemType.UniqueItem)
                        {
                            // Unique items have no quantity, so only the note is edited, in a
                            // prompt pre-filled with the current note.
                            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig(selectedItem.Value));

                            // Nothing changes when the prompt is cancelled or the text is the
                            // same. For example, Value "old" and Detail "Bin 4 old" with the new
                            // text "new" give Detail "Bin 4 new". An empty old note makes the text
                            // be appended instead.
                            if (result.Ok && result.Text != selectedItem.Value)
                            {
                                if (!string.IsNullOrWhiteSpace(selectedItem.Value))
                                {
                                    selectedItem.Detail = selectedItem.Detail.Replace(selectedItem.Value, result.Text);
                                }
                                else
                                {
                                    selectedItem.Detail += result.Text;
                                }

                                selectedItem.Value = result.Text;
                                ViewModel.UpdateUniqueNotes(selectedItem);
                            }
                        }
                        else
                        {
                            // open adjust count
                            OpenVerificationActionSheet(selectedItem);
                        }

                        // OpenVerificationActionSheet is async void and returns at its first
                        // await, so this runs once the sheet is shown, not after the user picks an
                        // action.
                        AppInfo.FinishedNavProcess();
                    }
                }

                ((ListView)sender).SelectedItem = null;
            };

            if (_updateToolbarItem != null)
            {
                // The toolbar text follows VerifyButtonText, so it changes as the verified state
                // changes.
                _updateToolbarItem.SetBinding(MenuItem.TextProperty, nameof(ViewModel.VerifyButtonText));
            }

            // A status change reported by the view model pops this page, under the same navigation
            // guard as row selection.
            ViewModel.ItemStatusChanged += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PopAsync();
                    AppInfo.FinishedNavProcess();
                }
            };

            ViewModel.ItemWasCounted += (s, e) =>
            {
                // The counted message text comes from the view model, while the other two toasts
                // use fixed text.
                ShowToast(ViewModel.CountedToast, "Item Verified", 5);
            };

            ViewModel.ItemWasUncounted += (s, e) =>
            {
                ShowToast("Item has been successfully unverified", "Item Unverified", 5);
            };

            ViewModel.QuantityVerifiedWasAdjusted += (s, e) =>
            {
                ShowToast("Verified quantity has been updated", "Quantity Updated", 5);
            };
        }

        /// <summary>
        /// The note option always goes in at index 1. For an empty note the sheet reads Change
        /// Quantity, Add Note, Remove count. Cancel or a dismissed sheet matches no case and does
        /// nothing.
        /// </summary>
        internal async void OpenVerificationActionSheet(DeletableCardViewCellModel item)
        {
            var actionsItems = new List<string> { "Change Quantity", "Remove count" };
            if (String.IsNullOrWhiteSpace(item.Value))
                actionsItems.Insert(1, "Add Note");
            else
                actionsItems.Insert(1, "Change Note");
            switch (await DisplayActionSheet(null, "Cancel", null, actionsItems.ToArray()))
            {
                case "Remove count":
                    ViewModel.DeleteAuditLineAndroid(item);
                    break;
                case "Change Quantity":
                    await ShowQuantityEditLayer(item);
                    break;
                // Both note options open the same prompt, which is pre-filled when a note already
                // exists.
                case "Change Note":
                    await ShowNoteEditLayer(item);
                    break;
                case "Add Note":
                    await ShowNoteEditLayer(item);
                    break;
            }
        }

        /// <summary>
        /// When the user cannot create verify tickets the sheet has only Cancel. "Add Count Record"
        /// is offered only for quantity and material items, and only one of the verify or unverify
        /// options appears, chosen by ItemVerified.
        /// </summary>
        internal async void OpenMenuActionSheet()
        {
            var actionsItems = new List<string>();

            if (ViewModel.UserCanCreateVerifyTicket)
            {
                if (_itemType == ItemType.QuantityItem || _itemType == ItemType.MaterialItem)
                {
                    actionsItems.Add("Add Count Record");
                }

                if (ViewModel.ItemVerified)
                {
                    actionsItems.Add("Mark as Unverified");
                }
                else
                {
                    actionsItems.Add("Mark as Verified");
                }
            }

            switch (await DisplayActionSheet(null, "Cancel", null, actionsItems.ToArray()))
            {
                case "Add Count Record":
                    await ShowFabQuantityLayer();
                    break;
                case "Mark as Verified":
                    // Marking as verified goes through ToolbarAction so the zero-count check
                    // applies, while unverifying toggles directly.
                    ToolbarAction();
                    break;
                case "Mark as Unverified":
                    await ViewModel.ToggleVerified();
                    break;
            }
        }

        /// <summary>
        /// A quantity item with no count lines must confirm a zero report first. OK records a zero
        /// count with an empty note and then toggles, and Cancel returns without changing anything.
        /// Material items and items that already have lines toggle at once.
        /// </summary>
        public async void ToolbarAction()
        {
            if (ViewModel.ItemType == ItemType.QuantityItem && !ViewModel.HasCountLines())
            {
                var markVerified = await DisplayAlert("Are you sure?",
                    $"Expected quantity = {ViewModel.ExpectedAmount}\n" +
                    $"Verified quantity = 0\n\n" +
                    $"This will report 0 verified.", "OK", "Cancel");

                if (markVerified)
                {
                    await ViewModel.AddQuantityValue(0, "");
                }
                else
                {
                    return;
                }
            }

            await ViewModel.ToggleVerified();
        }

        /// <summary>
        /// With an item the line is edited; without one a new count is added. The prompt starts at
        /// the line's quantity or at 1, with 0 as the lowest value. The line's QuantityValue must
        /// have a value here, because .Value is read.
        /// </summary>
        async Task ShowQuantityEditLayer(DeletableCardViewCellModel item = null)
        {
            var editingCell = item != null;
            var result = await QuantityPromptHelper.GetQuantity(
                this,
                editingCell ? item.QuantityValue.Value : 1,
                minValue: 0);

            if (result.OkPressed)
            {
                var quantity = result.Value;
                var markVerified = false;
                if (editingCell)
                {
                    // Editing keeps the line's note and changes only its quantity, with no zero
                    // confirmation.
                    await ViewModel.UpdateQuantityNotes(quantity, item);
                }
                else
                {
                    // A new count of zero is saved only after confirmation, and then the item is
                    // also verified through ToolbarVerifyItem.
                    if (quantity == 0)
                    {
                        markVerified = await ConfirmZeroCount();
                        if (!markVerified)
                        {
                            return;
                        }
                    }
                    await ViewModel.AddQuantityValue(quantity);
                    if (markVerified)
                    {
                        await ViewModel.ToolbarVerifyItem();
                    }
                }
            }
        }

        /// <summary>
        /// The prompt starts at 0. A zero must be confirmed or the flow stops. With no notes given
        /// and no earlier refusal, ShowFabTextLayer asks about a note and saves. Otherwise the
        /// count is saved with the given notes. For example, the button's call with no arguments
        /// always reaches the note question.
        /// </summary>
        async Task ShowFabQuantityLayer(string notes = null, bool noteOptionDenied = false)
        {
            var result = await QuantityPromptHelper.GetQuantity(this, 0, 0);

            if (result.OkPressed)
            {
                var quantity = result.Value;
                var markVerified = false;
                if (quantity == 0)
                {
                    markVerified = await ConfirmZeroCount();
                    if (!markVerified)
                    {
                        return;
                    }
                }

                if (notes == null && !noteOptionDenied)
                {
                    await ShowFabTextLayer(quantity, markVerified);
                }
                else
                {
                    await ViewModel.AddQuantityValue(quantity, notes);
                    if (markVerified)
                    {
                        await ViewModel.ToolbarVerifyItem();
                    }
                }
            }
        }

        /// <summary>
        /// Answering "No", or cancelling the text prompt, saves the count with a null note. The
        /// zero-count verify step still runs after saving when markVerified is true.
        /// </summary>
        async Task ShowFabTextLayer(int quantity, bool markVerified)
        {
            string notesString = null;

            var result = await DisplayAlert("Optional Note", "Would you like to add an optional note?", "Yes", "No");

            if (result)
            {
                var res = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig(null));

                if (res.Ok)
                {
                    notesString = res.Text;
                }
            }
            await ViewModel.AddQuantityValue(quantity, notesString);

            if (markVerified)
            {
                await ViewModel.ToolbarVerifyItem();
            }
        }

        /// <summary>
        /// The message shows the view model's current counted total, not the zero about to be
        /// entered. The task result is true for OK.
        /// </summary>
        Task<bool> ConfirmZeroCount()
        {
            return DisplayAlert("Are you sure?",
                    $"Expected quantity = {ViewModel.ExpectedAmount}\n" +
                    $"Counted quantity = {ViewModel.CountedAmount}\n\n" +
                    $"This will report {ViewModel.CountedAmount} verified.", "OK", "Cancel");
        }


        /// <summary>
        /// Although item defaults to null, it is used at once, so callers must pass a line. An
        /// existing note pre-fills the prompt.
        /// </summary>
        async Task ShowNoteEditLayer(DeletableCardViewCellModel item = null)
        {

            // check if user already has a note. if so  edit need. 
            var backingVal = (!String.IsNullOrWhiteSpace(item.Value));

            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig(backingVal ? item.Value.ToString() : null));

            if (result.Ok)
            {
                item.Value = result.Text;
                // Unique lines save only the note. Other lines resend their current quantity, or 0
                // when none is set, so only the note changes.
                if (item.Type == ItemType.UniqueItem)
                {
                    ViewModel.UpdateUniqueNotes(item);
                }
                else
                {
                    var value = item.QuantityValue ?? default(int);

                    await ViewModel.UpdateQuantityNotes(value, item);
                }
            }
        }

        /// <summary>
        /// Hides the overlay 100 ms after an entry loses focus, unless StopOverlayUnfocusTimer
        /// cleared the flag in that time.
        /// </summary>
        async void StartOverlayUnfocusTimer()
        {
            _shouldHideOverlayLayer = true;
            await Task.Delay(100);
            if (_shouldHideOverlayLayer)
            {
                HideOverlayLayer();
            }
        }

        void StopOverlayUnfocusTimer()
        {
            _shouldHideOverlayLayer = false;
        }

        /// <summary>
        /// Needs GetChangeQuantityNotesView to have run first, because it uses the entry and button
        /// fields. For a 400x800 screen: side padding 27.4, top 40, width 345.2, height 336, in
        /// absolute units.
        /// </summary>
        void ShowOverlay(View viewConfig, CardViewCellModel item = null)
        {
            var widthPadding = AppInfo.DeviceSpec.ScreenSize.Width * 0.0685f;

            var topPaddingHeight = AppInfo.DeviceSpec.ScreenSize.Height * 0.05f;

            var viewWidth = AppInfo.DeviceSpec.ScreenSize.Width - widthPadding * 2;
            var viewHeight = AppInfo.DeviceSpec.ScreenSize.Height * 0.42;

            ShowOverlayLayer(viewConfig, AbsoluteLayoutFlags.None,
                new Rectangle(widthPadding, topPaddingHeight, viewWidth, viewHeight));

            // The quantity entry gets focus first, so editing starts on the count.
            _newQuantityEntry.Focus();

            // Create a delay before closing the overlay layer, this allows the user to switch between
            // entries on the overlay.
            _newQuantityEntry.Unfocused += (s, e) =>
            {
                StartOverlayUnfocusTimer();
            };

            _newNoteEntry.Unfocused += (s, e) =>
            {
                StartOverlayUnfocusTimer();
            };

            _newQuantityEntry.Focused += (s, e) =>
            {
                StopOverlayUnfocusTimer();
            };

            _newNoteEntry.Focused += (s, e) =>
            {
                StopOverlayUnfocusTimer();
            };


            _newQuantityEntry.Completed += (s, e) =>
            {
            };

            _newNoteEntry.Completed += (s, e) =>
            {
            };

            // For an existing item the note is swapped inside Detail, or added on a new line, and
            // the raw quantity text goes to TryUpdateItemQuantity. For a new count the view model
            // parses the raw text.
            _saveButton.Clicked += async (s, e) =>
            {
                if (item != null)
                {
                    if (!String.IsNullOrWhiteSpace(item.Value))
                    {
                        item.Detail = item.Detail.Replace(item.Value, _newNoteEntry.Text);
                    }
                    else
                    {
                        item.Detail += "\n" + _newNoteEntry.Text;
                    }
                    item.Value = _newNoteEntry.Text;

                    await ViewModel.TryUpdateItemQuantity(_newQuantityEntry.Text, item);
                }
                else
                {
                    // Only blank text or exactly "0" asks for confirmation; blank is first turned
                    // into "0", so the dialog shows 0. Text such as "00" skips this check.
                    if (_newQuantityEntry.Text == "0" || string.IsNullOrWhiteSpace(_newQuantityEntry.Text))
                    {
                        _newQuantityEntry.Text = "0";

                        var result = await DisplayAlert("Are you sure?",
                            $"Expected quantity = {ViewModel.ExpectedAmount}\nCounted quantity = {_newQuantityEntry.Text}\n\n" +
                            $"This will report 0 verified.", "OK", "Cancel");

                        if (result)
                        {
                            await ViewModel.TryParseQuantityValue(_newQuantityEntry.Text, _newNoteEntry.Text);
                        }
                    }
                    else
                    {
                        await ViewModel.TryParseQuantityValue(_newQuantityEntry.Text, _newNoteEntry.Text);
                    }
                }
            };
        }

        /// <summary>
        /// Creates the overlay form and stores its two entries and save button in the shared fields
        /// that ShowOverlay wires. Cancel is wired here to hide the overlay, and the save logic is
        /// attached in ShowOverlay. The text of the Cancel button and the colour of both buttons
        /// depend on the platform.
        /// </summary>
        public View GetChangeQuantityNotesView(string currentQuantity, string titleText, string subTitleText = "", string currentNote = "")
        {
            var titleLabel = new ELabel(false, false)
            {
                Text = titleText,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Larger,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };

            var subTitleLabel = new ELabel(false, false)
            {
                Text = subTitleText,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Larger,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };

            _newNoteEntry = new EEntry
            {
                Text = currentNote,
                Placeholder = "Enter note",
                FontSize = AppInfo.Material.Font.Large,
                Keyboard = Keyboard.Text
            };


            _newQuantityEntry = new EEntry
            {
                Text = currentQuantity,
                Placeholder = "Enter new quantity",
                FontSize = AppInfo.Material.Font.Large,
                Keyboard = Keyboard.Numeric
            };

            var cancelButton = new EButton
            {
                Text = Device.RuntimePlatform == Device.Android ? "CANCEL" : "Cancel",
                TextColor = Device.RuntimePlatform == Device.Android ? AppInfo.Material.Colour.ComplimentaryColour : AppInfo.Material.Colour.Brand,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .25,
                FontSize = AppInfo.Material.Font.Large,
                FontAttributes = FontAttributes.Bold,
                BorderWidth = 0,
                BorderColor = Color.Transparent
            };

            _saveButton = new EButton
            {
                Text = "OK",
                TextColor = Device.RuntimePlatform == Device.Android ? AppInfo.Material.Colour.ComplimentaryColour : AppInfo.Material.Colour.Brand,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .25,
                FontSize = AppInfo.Material.Font.Large,
                FontAttributes = FontAttributes.Bold,
                BorderWidth = 0,
                BorderColor = Color.Transparent
            };

            StackLayout buttonLay = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { cancelButton,
                              _saveButton
                         }
            };

            StackLayout stack = new StackLayout
            {
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, (AppInfo.Material.Size.PaddingLarge * 2), AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingLarge),
                Children = {
                    titleLabel,
                    _newQuantityEntry,
                    subTitleLabel,
                    _newNoteEntry,
                    buttonLay
                }
            };

            cancelButton.Clicked += (s, e) =>
            {
                HideOverlayLayer();
            };

            return stack;
        }

        /// <summary>
        /// Runs the same count-record flow as the floating button's Clicked lambda.
        /// </summary>
        async void OnQuantityFabClicked(object sender, EventArgs args)
        {
            await ShowFabQuantityLayer();
        }

 
        /// <summary>
        /// Hides the overlay the same way as the Cancel button built in GetChangeQuantityNotesView.
        /// </summary>
        void OnCancelClicked(object s, EventArgs e)
        {
            HideOverlayLayer();
        }
    }
}
