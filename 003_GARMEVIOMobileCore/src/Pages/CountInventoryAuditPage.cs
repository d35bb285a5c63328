/*
 * Shows one inventory count line: a header, expected and counted amounts, and a list of count
 * records, all bound to a CountInventoryAuditViewModel built from the ticket, item hash and line
 * IDs. Creating the view model before InitVisual and InitBindings matters, because the layout
 * reads its permissions and the bindings need the controls that InitVisual builds. The toolbar,
 * action sheets, floating button and list taps all use dialog prompts, then call view model
 * methods that add, update or remove count lines and toggle the counted state. A count of zero
 * always needs confirmation before it is saved. View model events show toasts or pop the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Microsoft.AppCenter.Analytics;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Count;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// A page for one audit line whose layout and tap behaviour depend on the item type given at
    /// construction.
    /// </summary>
    public class CountInventoryAuditPage : BasePage
    {
        /// <summary>
        /// The ticket ID, line ID and item hash are only passed on to the view model in Init.
        /// </summary>
        private readonly Guid _ticketId;
        private readonly Guid _lineId;
        private readonly string _hash;
        /// <summary>
        /// UniqueItem hides the expected/counted row and the floating button, and lets list taps
        /// edit the note directly. Other types get the count action sheet instead.
        /// </summary>
        private readonly ItemType _itemType;
        private AuditHeader _auditHeader;
        private ELabel _expectedValueLabel;
        private ELabel _countedValueLabel;
        private EListView _listView;
        private EFloatingButton _addFab;
        /// <summary>
        /// Shared by StartOverlayUnfocusTimer and StopOverlayUnfocusTimer. An unfocus sets it and a
        /// focus clears it, so moving between the two overlay entries does not close the overlay.
        /// </summary>
        private bool _shouldHideOverlayLayer;
        /// <summary>
        /// Null unless InitVisual created a text toolbar item, so InitBindings binds its text only
        /// when it exists.
        /// </summary>
        private ToolbarItem _updateToolbarItem;
        /// <summary>
        /// These entries and _saveButton are assigned by GetChangeQuantityNotesView. ShowOverlay
        /// wires handlers to them, so that view must be built before the overlay is shown.
        /// </summary>
        private EEntry _newNoteEntry;
        private EEntry _newQuantityEntry;
        private Button _saveButton;

        /// <summary>
        /// Null if the BindingContext is not a CountInventoryAuditViewModel, as before Init runs.
        /// </summary>
        private CountInventoryAuditViewModel ViewModel => BindingContext as CountInventoryAuditViewModel;

        public CountInventoryAuditPage(
            Guid ticketId,
            string itemHash,
            ItemType itemType,
            Guid lineId)
        {
            // The fields are assigned before InitBase because Init reads them to build the view
            // model.
            _lineId = lineId;
            _ticketId = ticketId;
            _hash = itemHash;
            _itemType = itemType;
            InitBase();
        }

        public override void Init()
        {
            // The view model must exist before InitVisual runs, since InitVisual reads
            // UserCanCreateCountTicket.
            BindingContext = new CountInventoryAuditViewModel(_ticketId, _hash, _lineId);
        }

        protected override void InitVisual()
        {
            // The toolbar gets an item only for users allowed to create count tickets. Other users
            // get no counting controls in the toolbar.
            if (ViewModel.UserCanCreateCountTicket)
            {
                // On iOS, material and quantity items get one "more" icon that opens
                // OpenMenuActionSheet, which combines adding a record and toggling counted. Every
                // other case gets a text item that calls ToolbarAction directly.
                if (Device.RuntimePlatform == "iOS")
                {
                    if (_itemType == ItemType.MaterialItem
                        || _itemType == ItemType.QuantityItem)
                    {
                        AddToolbarItem("", "MoreIcon", true, OpenMenuActionSheet, "Sort Toolbar Item");
                    }
                    else
                    {
                        // The empty text is replaced by the CountButtonText binding in
                        // InitBindings.
                        _updateToolbarItem = new ToolbarItem("", "", ToolbarAction)
                        {
                            Order = ToolbarItemOrder.Default
                        };
                        ToolbarItems.Add(_updateToolbarItem);
                    }
                }
                else
                {
                    _updateToolbarItem = new ToolbarItem("", "", ToolbarAction)
                    {
                        Order = ToolbarItemOrder.Default
                    };
                    ToolbarItems.Add(_updateToolbarItem);
                }
            }

            _auditHeader = new AuditHeader();
            // Uneven rows let each CardViewCell size itself to its detail text.
            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(CardViewCell)),
                HasUnevenRows = true
            };

            var expectedTitleLabel = new ELabel
            {
                Text = "Expected:",
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center
            };

            _expectedValueLabel = new ELabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center
            };

            // Each of the two amount stacks asks for half the screen width, so together they span
            // the row.
            var expectedStack = new EStackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    expectedTitleLabel,
                    _expectedValueLabel
                }
            };

            var countedTitleLabel = new ELabel
            {
                Text = "Counted:",
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center
            };

            _countedValueLabel = new ELabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppInfo.Material.Colour.SecondaryDark,
                FontSize = AppInfo.Material.Font.Medium,
                HorizontalOptions = LayoutOptions.Center
            };

            var countedStack = new EStackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    countedTitleLabel,
                    _countedValueLabel
                }
            };

            var divider = new BoxView
            {
                Color = AppInfo.Material.Colour.SecondaryBackground,
                HeightRequest = 2,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width
            };

            var valueStack = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Orientation = StackOrientation.Horizontal,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    expectedStack,
                    countedStack
                }
            };

            var contentStack = new EStackLayout
            {
                Children =
                {
                    _auditHeader,
                    _listView,
                }
            };

            // For non-unique items the value row goes in at index 1 and the divider at index 2.
            // The order becomes header, amounts, divider, list. Unique items show just the header
            // and the list.
            if (_itemType != ItemType.UniqueItem)
            {
                contentStack.Children.Insert(1, valueStack);
                contentStack.Children.Insert(2, divider);
            }

            // The floating button starts the same add-count flow as the "Add Count Record" menu
            // option.
            _addFab = new EFloatingButton
            { 
                ImageName = AppInfo.Material.Icons.AddFab,
                Opacity = 1,
                Clicked = async (sender, args) =>
                {
                    await ShowFabQuantityLayer();
                },
            };

            // The content fills the whole AbsoluteLayout proportionally. The button's proportional
            // position (1,1) with auto size pins it to the bottom-right corner.
            AbsoluteLayout.SetLayoutFlags(contentStack, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(contentStack, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(_addFab,
                new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            var layout = new AbsoluteLayout
            {
                Children = { contentStack }
            };

            // The floating button is added only on Android. iOS material and quantity items reach
            // the same flow through the menu sheet.
            if (Device.RuntimePlatform == "Android" && _itemType != ItemType.UniqueItem)
            {
                layout.Children.Add(_addFab);
            }

            Content = layout;
        }

        protected override void InitBindings()
        {
            // Bindings are by property name on the view model, so renaming a view model property
            // silently breaks the matching binding.
            _auditHeader.SetBinding(AuditHeader.ItemLabelProperty, nameof(CountInventoryAuditViewModel.ItemName));
            _auditHeader.SetBinding(AuditHeader.ManufacturerModelLabelProperty, nameof(CountInventoryAuditViewModel.ManufacturerName));
            _auditHeader.SetBinding(AuditHeader.BinLabelProperty, nameof(CountInventoryAuditViewModel.BinNumber));
            _auditHeader.SetBinding(AuditHeader.ItemNoProperty, nameof(CountInventoryAuditViewModel.ItemNumber));
            _auditHeader.SetBinding(AuditHeader.BarcodeProperty, nameof(CountInventoryAuditViewModel.Barcode));
            _auditHeader.SetBinding(AuditHeader.SerialNumberProperty, nameof(CountInventoryAuditViewModel.SerialNumber));
            _auditHeader.SetBinding(AuditHeader.ImageURLProperty, nameof(CountInventoryAuditViewModel.ImageUrl));
            // The counted stamp on the header follows ItemCounted, so toggling counted updates it
            // without page code.
            _auditHeader.SetBinding(AuditHeader.CountStampVisibleProperty, nameof(CountInventoryAuditViewModel.ItemCounted));

            _expectedValueLabel.SetBinding(Label.TextProperty, nameof(CountInventoryAuditViewModel.ExpectedAmount));
            _countedValueLabel.SetBinding(Label.TextProperty, nameof(CountInventoryAuditViewModel.CountedAmount));

            _listView.SetBinding(EListView.ItemsSourceProperty, nameof(CountInventoryAuditViewModel.AuditItems));
            // Selection works as a tap. SelectedItem is reset to null at the end on every path, so
            // tapping the same row again fires this again.
            _listView.ItemSelected += async (sender, args) =>
            {
                // Only deletable card models react. Other selected objects are just deselected.
                if (((ListView)sender).SelectedItem is DeletableCardViewCellModel item)
                {
                    ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {item.Title} ID: {item.Id}");
                    // IsNavigationAvailable and FinishedNavProcess bracket the work to block
                    // overlapping taps. OpenCountActionSheet is async void, so for non-unique
                    // items FinishedNavProcess runs once the sheet is shown, not after it closes.
                    if (AppInfo.IsNavigationAvailable())
                    {
                        if (_itemType == ItemType.UniqueItem)
                        {
                            // The note prompt is prefilled with the current note stored in
                            // item.Value.
                            var promptResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig(item.Value));
                            // Nothing changes when the prompt is cancelled or the text is the same
                            // as before.
                            if (promptResult.Ok
                                && promptResult.Text != item.Value)
                            {
                                // Detail contains the note text, so an existing note is swapped in
                                // place. For example, Detail "Bin A old" with Value "old" and new
                                // text "new" becomes "Bin A new".
                                if (!string.IsNullOrWhiteSpace(item.Value))
                                {
                                    item.Detail = item.Detail.Replace(item.Value, promptResult.Text);
                                }
                                else
                                {
                                    // With no previous note, the new text is appended straight to
                                    // Detail, with no separator.
                                    item.Detail += promptResult.Text;
                                }
                                // Value is updated after Detail, because the Replace above needs
                                // the old note to find it.
                                item.Value = promptResult.Text;
                                ViewModel.UpdateUniqueNotes(item);
                            }
                        }
                        else
                        {
                            OpenCountActionSheet(item);
                        }
                        AppInfo.FinishedNavProcess();
                    }
                }
                ((ListView)sender).SelectedItem = null;
            };

            if (_updateToolbarItem != null)
                _updateToolbarItem.SetBinding(MenuItem.TextProperty, nameof(CountInventoryAuditViewModel.CountButtonText));

            // When the view model reports a status change, the page goes back, under the same
            // navigation guard as list taps.
            ViewModel.ItemStatusChanged += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PopAsync();

                    AppInfo.FinishedNavProcess();
                }
            };

            // The counted toast text comes from the view model. The other toasts use fixed text.
            ViewModel.ItemWasCounted += (s, e) => { ShowToast(ViewModel.CountedToast, "Item Counted"); };
            ViewModel.ItemWasUncounted += (s, e) =>
            {
                ShowToast("Item has been successfully uncounted", "Item Uncounted");
            };
            ViewModel.QuantityCountWasAdjusted += (s, e) =>
            {
                ShowToast("Count quantity has been updated", "Quantity Updated");
            };
        }

        /// <summary>
        /// Sheet options are Change Quantity, then Add Note or Change Note at index 1, then Remove
        /// Count. Cancel or dismissing returns a string no case matches, so nothing happens.
        /// </summary>
        internal async void OpenCountActionSheet(DeletableCardViewCellModel item)
        {
            var optionsList = new List<string>
            {
                "Change Quantity",
                "Remove Count"
            };

            // The note option says "Add Note" when item.Value is null, empty or whitespace, and
            // "Change Note" otherwise. Both run ShowNoteEditLayer.
            if (string.IsNullOrWhiteSpace(item.Value))
            {
                optionsList.Insert(1, "Add Note");
            }
            else
            {
                optionsList.Insert(1, "Change Note");
            }

            string action = await DisplayActionSheet(null, "Cancel", null, optionsList.ToArray());

            switch (action)
            {
                case "Remove Count":
                    // Removal is handed to the view model with the tapped card. There is no
                    // confirmation step on this page.
                    ViewModel.DeleteAuditLineAndroid(item);
                    break;
                case "Change Quantity":
                    await ShowQuantityEditLayer(item);
                    break;
                case "Change Note":
                    await ShowNoteEditLayer(item);
                    break;
                case "Add Note":
                    await ShowNoteEditLayer(item);
                    break;
            }
        }

        /// <summary>
        /// Builds the iOS menu for material and quantity items. "Add Count Record" appears only for
        /// those types, and the counted option's label follows ItemCounted.
        /// </summary>
        internal async void OpenMenuActionSheet()
        {
            var optionsList = new List<string>();

            if (ViewModel.UserCanCreateCountTicket)
            {
                if (_itemType == ItemType.QuantityItem
                    || _itemType == ItemType.MaterialItem)
                {
                    optionsList.Add("Add Count Record");
                }

                if (ViewModel.ItemCounted)
                {
                    optionsList.Add("Mark as Uncounted");
                }
                else
                {
                    optionsList.Add("Mark as Counted");
                }
            }

            // If the user cannot create count tickets the list is empty, and the sheet offers only
            // Cancel.
            string action = await DisplayActionSheet(null, "Cancel", null, optionsList.ToArray());

            switch (action)
            {
                case "Add Count Record":
                    await ShowFabQuantityLayer();
                    break;
                // Marking counted goes through the toolbar's zero-count confirmation; unmarking
                // only toggles.
                case "Mark as Counted":
                    ToolbarAction();
                    break;
                case "Mark as Uncounted":
                    await ViewModel.ToggleCounted();
                    break;
            }
        }

        /// <summary>
        /// For a quantity item with no count lines, marking it counted would report zero. The user
        /// must confirm, and a zero line with an empty note is added before toggling. Cancel
        /// returns without toggling. In all other cases it only toggles.
        /// </summary>
        public async void ToolbarAction()
        {
            // This uses the view model's ItemType rather than the page's _itemType.
            if (ViewModel.ItemType == ItemType.QuantityItem && !ViewModel.HasCountLines())
            {
                var confirm = await DisplayAlert("Are you sure?",
                    $"Expected quantity = {ViewModel.ExpectedAmount}\nCounted quantity = 0\n\nThis will report 0 counted.",
                    "OK", "Cancel");

                if (confirm)
                    await ViewModel.AddQuantityValue(0, "");
                else
                    return;
            }

            await ViewModel.ToggleCounted();
        }

        /// <summary>
        /// Prompts for a quantity. Zero needs ConfirmZeroCount, and if confirmed the item is also
        /// marked counted after the line is added. With default arguments the flow goes on to the
        /// optional-note dialog. Passing notes, or setting noteOptionDenied, adds the line directly
        /// with those notes.
        /// </summary>
        private async Task ShowFabQuantityLayer(string notes = null, bool noteOptionDenied = false)
        {
            var quantityPrompt = await QuantityPromptHelper.GetQuantity(this);
            if (quantityPrompt.OkPressed)
            {
                int commandLineQuantity = quantityPrompt.Value;

                bool markCounted = false;
                // Example: entering 0 and confirming sets markCounted, then the note dialog runs,
                // then AddQuantityValue(0, note) and ToolbarCountItem. Entering 5 skips the
                // confirmation and never marks counted here.
                if (commandLineQuantity == 0)
                {
                    markCounted = await ConfirmZeroCount();

                    if (!markCounted)
                        return;
                }

                if (notes == null && !noteOptionDenied)
                {
                    await ShowFabTextLayer(commandLineQuantity, markCounted);
                }
                else
                {
                    await ViewModel.AddQuantityValue(commandLineQuantity, notes);

                    if (markCounted)
                    {
                        await ViewModel.ToolbarCountItem();
                    }
                }
            }
        }

        /// <summary>
        /// Asks whether to add a note. Answering No, or cancelling the prompt, leaves notesString
        /// null. The line is added in every case, and marking counted comes after the add so the
        /// new line is already recorded.
        /// </summary>
        private async Task ShowFabTextLayer(int quantity, bool markCounted)
        {
            string notesString = null;
            var okToAddNote = await DisplayAlert("Optional Note", "Would you like to add an optional note?", "Yes",
                "No");

            if (okToAddNote)
            {
                var promptResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig());
                if (promptResult.Ok)
                {
                    notesString = promptResult.Text;
                }
            }

            await ViewModel.AddQuantityValue(quantity, notesString);

            if (markCounted)
            {
                await ViewModel.ToolbarCountItem();
            }
        }

        /// <summary>
        /// With an item, the prompt is prefilled from its QuantityValue, which must have a value.
        /// Without one it defaults to 1. Editing an existing line skips the zero-count
        /// confirmation. Adding a new line follows the same zero flow as ShowFabQuantityLayer but
        /// asks for no note.
        /// </summary>
        private async Task ShowQuantityEditLayer(DeletableCardViewCellModel item = null)
        {
            bool editingCell = item != null;

            var quantityPrompt = await QuantityPromptHelper.GetQuantity(this, editingCell ? item.QuantityValue.Value : 1);
            if (quantityPrompt.OkPressed)
            {
                int commandLineQuantity = quantityPrompt.Value;

                bool markCounted = false;
                if (editingCell)
                {
                    // The existing line keeps its note, and only the quantity passed here changes.
                    await ViewModel.UpdateQuantityNotes(commandLineQuantity, item);
                }
                else
                {
                    if (commandLineQuantity == 0)
                    {
                        markCounted= await ConfirmZeroCount();
                        if (!markCounted)
                            return;
                    }
                    await ViewModel.AddQuantityValue(commandLineQuantity);

                    if (markCounted)
                    {
                        await ViewModel.ToolbarCountItem();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves to true when the user taps OK. The message shows the view model's current
        /// ExpectedAmount and CountedAmount as they are when the alert is built.
        /// </summary>
        private Task<bool> ConfirmZeroCount()
        {
            return DisplayAlert("Are you sure?", $"Expected quantity = {ViewModel.ExpectedAmount}\n" +
                $"Counted quantity = {ViewModel.CountedAmount}\n\n" +
                $"This will report {ViewModel.CountedAmount} counted.", "OK", "Cancel");
        }

        /// <summary>
        /// item is dereferenced at once, so a card must always be passed. The prompt is prefilled
        /// only when a note exists, and hasNote is also passed to the config.
        /// </summary>
        private async Task ShowNoteEditLayer(DeletableCardViewCellModel item = null)
        {
            bool hasNote = !string.IsNullOrWhiteSpace(item.Value);
            var promptResult = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NoteConfig(hasNote ? item.Value : null, hasNote));
            if (promptResult.Ok)
            {
                // OK stores the text even if it did not change, and the update is then sent.
                item.Value = promptResult.Text;

                // Unique items save notes through UpdateUniqueNotes. Other items resend their
                // quantity with the note, using 0 when QuantityValue is null.
                if (item.Type == ItemType.UniqueItem)
                {
                    ViewModel.UpdateUniqueNotes(item);
                }
                else
                {
                    int quantity = item.QuantityValue.GetValueOrDefault();
                    await ViewModel.UpdateQuantityNotes(quantity, item);
                }
            }
        }

        /// <summary>
        /// Sets the hide flag, waits 100 ms, then hides the overlay only if no Focused event
        /// cleared the flag. For example, if the quantity entry loses focus and the note entry
        /// gains it 20 ms later, the overlay stays open.
        /// </summary>
        private async void StartOverlayUnfocusTimer()
        {
            _shouldHideOverlayLayer = true;
            await Task.Delay(100);
            if (_shouldHideOverlayLayer)
            {
                HideOverlayLayer();
            }
        }

        private void StopOverlayUnfocusTimer()
        {
            _shouldHideOverlayLayer = false;
        }

        /// <summary>
        /// Places the overlay in absolute units. The side margin is 6.85% of the width, the top
        /// offset is 5% of the height, and the height is 42%. On a 400×800 screen that gives
        /// x=27.4, y=40, width=345.2, height=336.
        /// </summary>
        private void ShowOverlay(View viewConfig, CardViewCellModel item = null)
        {
            double widthPad = AppInfo.DeviceSpec.ScreenSize.Width * .0685f;
            double heightPad = AppInfo.DeviceSpec.ScreenSize.Height * .05f;

            double width = AppInfo.DeviceSpec.ScreenSize.Width - widthPad * 2;
            double height = AppInfo.DeviceSpec.ScreenSize.Height * .42;
            ShowOverlayLayer(viewConfig, AbsoluteLayoutFlags.None, new Rectangle(widthPad, heightPad, width, height));

            // Focusing the quantity entry right away brings up the numeric keyboard.
            _newQuantityEntry.Focus();

            // Handlers are added on every call. The entry and button fields must come from a fresh
            // GetChangeQuantityNotesView each time, or earlier handlers fire again.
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

            // Save works in one of three ways. With an item, it updates the note inside Detail and
            // passes the raw quantity text to TryUpdateItemQuantity. For a new line, empty or "0"
            // text becomes "0" and needs confirmation. Any other text goes straight to
            // TryParseQuantityValue.
            _saveButton.Clicked += async (s, e) =>
            {
                if (item != null)
                {
                    if (!string.IsNullOrWhiteSpace(item.Value))
                    {
                        item.Detail = item.Detail.Replace(item.Value, _newNoteEntry.Text);
                    }
                    else
                    {
                        // Unlike the list-tap path, a new note is appended on its own line.
                        item.Detail += $"\n{_newNoteEntry.Text}";
                    }
                    item.Value = _newNoteEntry.Text;

                    await ViewModel.TryUpdateItemQuantity(_newQuantityEntry.Text, item);
                }
                else if (_newQuantityEntry.Text == "0" || string.IsNullOrWhiteSpace(_newQuantityEntry.Text))
                {
                    // Blank input is written back as "0" so the alert and the parsed value both
                    // show zero.
                    _newQuantityEntry.Text = "0";

                    var confirm = await DisplayAlert("Are you sure?", $"Expected quantity = {ViewModel.ExpectedAmount}\nCounted quantity = {_newQuantityEntry.Text}\n\nThis will report 0 counted.",
                        "OK", "Cancel");

                    if (confirm)
                        await ViewModel.TryParseQuantityValue(_newQuantityEntry.Text, _newNoteEntry.Text);
                }
                else
                {
                    await ViewModel.TryParseQuantityValue(_newQuantityEntry.Text, _newNoteEntry.Text);
                }
            };
        }

        /// <summary>
        /// Builds the quantity-and-note panel for ShowOverlay: title, quantity entry, subtitle,
        /// note entry, then buttons. It stores the entries and OK button in fields so ShowOverlay
        /// can attach behaviour to them.
        /// </summary>
        public View GetChangeQuantityNotesView(
            string currentQuantity,
            string titleText,
            string subTitleText = "",
            string currentNote = ""
            )
        {
            var bodyLabel = new ELabel
            {
                Text = titleText,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Larger,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };

            var subBodyLabel = new ELabel
            {
                Text = subTitleText,
                TextColor = AppInfo.Material.Colour.PrimaryDark,
                FontSize = AppInfo.Material.Font.Larger,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };

            _newNoteEntry = new EEntry()
            {
                Text = currentNote,
                Placeholder = "Enter note",
                FontSize = AppInfo.Material.Font.Large,
                Keyboard = Keyboard.Text
            };

            _newQuantityEntry = new EEntry()
            {
                Text = currentQuantity,
                Placeholder = "Enter new quantity",
                FontSize = AppInfo.Material.Font.Large,
                Keyboard = Keyboard.Numeric
            };

            // The button text is upper case with the complementary colour on Android, and title
            // case with the brand colour elsewhere.
            var cancelButton = new EButton
            {
                Text = Device.RuntimePlatform == "Android" ? "CANCEL" : "Cancel",
                TextColor = Device.RuntimePlatform == "Android" ? AppInfo.Material.Colour.ComplimentaryColour : AppInfo.Material.Colour.Brand,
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
                TextColor = Device.RuntimePlatform == "Android" ? AppInfo.Material.Colour.ComplimentaryColour : AppInfo.Material.Colour.Brand,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * .25,
                FontSize = AppInfo.Material.Font.Large,
                FontAttributes = FontAttributes.Bold,
                BorderWidth = 0,
                BorderColor = Color.Transparent
            };

            var footer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    cancelButton,
                    _saveButton
                }
            };

            var changeQuantityStack = new StackLayout
            {
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Padding = new Thickness(
                    AppInfo.Material.Size.PaddingLarge,
                    AppInfo.Material.Size.PaddingLarge * 2,
                    AppInfo.Material.Size.PaddingLarge,
                    AppInfo.Material.Size.PaddingLarge
                ),
                Children =
                {
                    bodyLabel,
                    _newQuantityEntry,
                    subBodyLabel,
                    _newNoteEntry,
                    footer
                }
            };

            // Cancel only hides the overlay, and nothing is sent to the view model.
            cancelButton.Clicked += (s, e) =>
            {
                HideOverlayLayer();
            };

            return changeQuantityStack;
        }
    }
}
