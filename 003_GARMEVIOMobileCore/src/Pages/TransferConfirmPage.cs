/*
 * Builds and drives the screen where the user confirms a transfer of chosen items. The transfer is
 * either a free transfer (optionally express or check-in) or one built from a pick ticket. The
 * constructors record the mode and call InitBase. Init creates the TransferConfirmViewModel for
 * that mode, builds the layout and decides which buttons show. InitVisual and InitBindings use
 * controls created in Init, so Init has to run before them. Confirmation runs through
 * ConfirmItems, which opens an employee selection page for a signature, while the float transfer
 * button submits directly; the view model's success and failure events then report back with a
 * toast or an alert.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class TransferConfirmPage : BasePage
    {
        /// <summary>
        /// Column stacks are paired row by row with the labels beside them, so the two stacks must
        /// keep their children in matching order.
        /// </summary>
        public EStackLayout _rightColumnLayout;
        public EStackLayout _leftColumnLayout;

        /// <summary>
        /// Set only by the pick ticket constructor; in the other mode it keeps its default Guid
        /// value.
        /// </summary>
        private readonly Guid _ticketId;
        /// <summary>
        /// Null when the free-transfer constructor was used; every read of it sits behind an
        /// _isPickTicket check.
        /// </summary>
        private readonly PickTicketModel _pickTicket;

        private EButton _transferButton;
        private EListView _transferTicketListView;
        private Button _signatureButton;
        private Button _floatTransferButton;
        private Label _itemCount;
        /// <summary>
        /// True only through the pick ticket constructor. It selects the view model constructor,
        /// whether tapping a row toggles it and which branch ConfirmItems takes.
        /// </summary>
        private readonly bool _isPickTicket;
        /// <summary>
        /// Express and check-in are set only by the first constructor, so both stay false in pick
        /// ticket mode.
        /// </summary>
        private readonly bool _isExpress;
        private readonly bool _isCheckIn;

        /// <summary>
        /// Gets the current view model.
        /// </summary>
        /// <value>
        ///  View model attached to the current binding context.
        /// </value>
        private TransferConfirmViewModel ViewModel
        {
            // Yields null until Init has set BindingContext, so every member that touches
            // ViewModel depends on Init having run first.
            get { return BindingContext as TransferConfirmViewModel; }
        }

        /// <summary>
        /// Constructor for a transfer ticket that has not use a pick ticket ticket.
        /// </summary>
        public TransferConfirmPage(bool isExpress = false, bool isCheckIn = false)
        {
            _isExpress = isExpress;
            _isCheckIn = isCheckIn;
            InitBase();
        }

        /// <summary>
        /// Constructor for a transfer ticket that uses a pick ticket.
        /// </summary>
        /// <param name="ticketId">ID of the pick ticket the user viewed.</param>
        /// <param name="pickTicket">Pick ticket the user viewed.</param>
        public TransferConfirmPage(Guid ticketId, PickTicketModel pickTicket)
        {
            _ticketId = ticketId;
            _pickTicket = pickTicket;
            _isPickTicket = true;
            InitBase();
        }

        /// <summary>
        /// Initialize the page and for the bindingcontext to the viewmodel.
        /// </summary>
        public override async void Init()
        {
            /// Returns view model instance
            if (!_isPickTicket)
            {
                /// initialize viewmodel instance to default constructor.
                BindingContext = new TransferConfirmViewModel(_isExpress, _isCheckIn);
            }
            else
            {
                /// Initialize viewmodel instance to pick ticket constructor.
                BindingContext = new TransferConfirmViewModel(_ticketId, _pickTicket.From, _pickTicket.For,
                    _pickTicket.ForCostCenter, _pickTicket.ForCostCode);
            }

            // Width is 80% of the screen width, e.g. a 400-unit-wide screen gives a 320-unit
            // button.
            _transferButton = new EButton { AutomationId = "TransferConfirm_Transfer", BackgroundColor = AppInfo.Material.Colour.Brand, TextColor = AppInfo.Material.Colour.PrimaryDark, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Start, WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.80f };

            // Keeps the main button disabled until the view model reports at least one chosen
            // item; the click handler checks ItemsSelected again as well.
            _transferButton.SetBinding(IsEnabledProperty, "ItemsSelected");

            // Rows render as DeletableCardViewCell; the list's items and height are bound to the
            // view model later, in InitBindings.
            _transferTicketListView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy()) { ItemTemplate = new DataTemplate(typeof(DeletableCardViewCell)), VerticalOptions = LayoutOptions.FillAndExpand, HasUnevenRows = true, RowHeight = AppInfo.Material.Size.CellHeightMedium, Scrollable = true, };

            _signatureButton = new Button
            {
                Text = "Signature",
                Opacity = 1,
                BackgroundColor = Color.FromHex("#4C84FC"),
                TextColor = Color.White,
                Padding = new Thickness(20, 10, 20, 10),
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = AppInfo.Material.Font.Medium,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            // Unlike the Signature button, this one submits the ticket straight from this page,
            // without the employee signature step.
            _floatTransferButton = new Button
            {
                Text = "Transfer",
                Opacity = 1,
                BackgroundColor = Color.FromHex("#4C84FC"),
                TextColor = Color.White,
                Padding = new Thickness(20, 10, 20, 10),
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = AppInfo.Material.Font.Medium,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            var fromLabel = new ELabel() { Text = "From", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            var toLabel = new ELabel() { Text = "To", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            var fromEntityNameLabel = new ELabel() { HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            var fromCostCodeCenterNameLabel = new ELabel() { HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            var toCostCodeCenterNameLabel = new ELabel() { HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            var toEntityNameLabel = new ELabel() { HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };

            // The right-column text comes only from these view model bindings; the page never sets
            // it directly.
            fromEntityNameLabel.SetBinding(Label.TextProperty, "FromEntityName");
            fromCostCodeCenterNameLabel.SetBinding(Label.TextProperty, "FromCostCodeCenter");
            toCostCodeCenterNameLabel.SetBinding(Label.TextProperty, "ToCostCodeCenter");
            toEntityNameLabel.SetBinding(Label.TextProperty, "ToEntityName");

            // Check-in lists To before From, and its third row shows the from cost code/center.
            // The other modes list From first and show the to cost code/center. The right column
            // has one row more than the left.
            if (_isCheckIn)
            {
                _leftColumnLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Children = {toLabel, fromLabel}
                };
                _rightColumnLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Children = {toEntityNameLabel, fromEntityNameLabel, fromCostCodeCenterNameLabel}
                };
            }
            else
            {
                _leftColumnLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Children = { fromLabel, toLabel }
                };
                _rightColumnLayout = new EStackLayout()
                {
                    VerticalOptions = LayoutOptions.Start,
                    Children = { fromEntityNameLabel, toEntityNameLabel, toCostCodeCenterNameLabel }
                };
            }

            // Places the label column and the value column side by side.
            StackLayout columnarLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _leftColumnLayout, _rightColumnLayout }
            };

            // Starts empty. InitVisual sets it to "0" and ShouldChangeTransferLabelText replaces
            // it later.
            _itemCount = new Label()
            {
                Text = "",
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                Margin = 20,
                TextColor = Color.Black
            };

            /// Creates main page layout.
            var layout = new StackLayout
            {
                /// Set StackLayout HorizontalOptions property.
                HorizontalOptions = LayoutOptions.StartAndExpand,
                /// Set StackLayout VerticalOptions property.
                VerticalOptions = LayoutOptions.StartAndExpand,
                /// Set StackLayout Padding property.
                Padding = AppInfo.Material.Size.PaddingSmall,
                /// Set StackLayout Spacing property.
                Spacing = 10,
                /// Set StackLayout Margins property.
                Margin = 30,
                /// Set StackLayout Children property.
                Children =
                {
                    _transferButton,
                    columnarLayout,
                }
            };
            /// Creates signatureButton layout property
            StackLayout signatureButtonLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                Children = { _signatureButton, _floatTransferButton },
            };

            // Holds the main content. It is the first child of the absolute layout, so the button
            // row added after it draws on top of it.
            StackLayout totalLayout = new EStackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { layout, _itemCount, _transferTicketListView },
            };

            AbsoluteLayout signatureABLayout = new AbsoluteLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // With the All flag, the rectangle (0, 0, 1, 1) is proportional, so the content fills
            // the whole absolute layout.
            AbsoluteLayout.SetLayoutFlags(totalLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(totalLayout, new Rectangle(0f, 0f, 1f, 1f));
            signatureABLayout.Children.Add(totalLayout);


            // Only the position is proportional: X 0.5 and Y 1 centre the row horizontally against
            // the bottom edge, and AutoSize lets it take its natural size.
            AbsoluteLayout.SetLayoutFlags(signatureButtonLayout, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional);
            AbsoluteLayout.SetLayoutBounds(signatureButtonLayout, new Rectangle(.5f, 1f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            signatureABLayout.Children.Add(signatureButtonLayout);

            Content = new EStackLayout
            {
                Children = { signatureABLayout },
            };

            /// Show the signature and transfer buttons when mobile transfer improvements are turned on, otherwise show the single transfer button.
            if (ViewModel.GetMobileTransferImprovementsFlag() && !_isPickTicket && !_isCheckIn && !_isExpress)
            {
                // This branch runs only with the improvements flag on and for a plain transfer,
                // not a pick ticket, check-in or express one. The top button is hidden in favour
                // of the floating row and the item count.
                signatureButtonLayout.IsVisible = true;
                _itemCount.IsVisible = true;
                _transferButton.IsVisible = false;
                _floatTransferButton.IsVisible = false;
                // In field mode the float button stays hidden when a field signature is required,
                // which leaves Signature as the only way forward. Because this awaits, the float
                // button's final visibility may be set after Init has returned.
                if (ViewModel.GetIsField())
                {
                    if(await ViewModel.IsRequireFieldSignature())
                    {
                        _floatTransferButton.IsVisible = false;
                    }
                    else
                    {
                        _floatTransferButton.IsVisible = true;
                    }

                }
                else
                {
                    _floatTransferButton.IsVisible = true;
                }
            }
            else
            {
                // The float button sits inside the hidden row, so it needs no separate setting
                // here.
                signatureButtonLayout.IsVisible = false;
                _itemCount.IsVisible = false;
                _transferButton.IsVisible = true;
            }
        }

        protected override void InitVisual()
        {
            // Initial count shown before the view model pushes its own text.
            _itemCount.Text = "0";
        }

        /// <summary>
        /// Allows bindings to be set to bindable properties after the constructor has resolved. 
        /// </summary>
        protected override void InitBindings()
        {
            // ListHeight drives the list's HeightRequest, so the view model controls how tall the
            // list is.
            _transferTicketListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");
            _transferTicketListView.SetBinding(HeightRequestProperty, "ListHeight");

            _transferTicketListView.ItemSelected += (sender, args) =>
            {
                try
                {
                    // The pattern match skips a null selection and any item that is not a
                    // CardViewCellModel.
                    if (((ListView)sender).SelectedItem is CardViewCellModel model)
                    {
                        /// Log choices made by user.
                        ViewModel.LogAction(LogActionType.ItemSelect, "Item: " + model.Title + " ID: " + model.Id);
                        GotoItem(model);
                    }
                }
                catch (Exception e)
                {
                    /// Log exception thrown for review.
                    ViewModel.LogAction(LogActionType.ExceptionError, "(_transferTicketListView.ItemSelected) Ex: " + e.Message);
                }

                // Clearing the selection lets the same row be tapped again. The ItemSelected that
                // this clearing raises has a null item and falls through the check above.
                _transferTicketListView.SelectedItem = null;
            };

            // The top Transfer button and the Signature button both lead to ConfirmItems, and only
            // when something is chosen.
            _transferButton.Clicked += (s, e) =>
            {
                /// Goto the next page if there are any items chosen.
                if (ViewModel.ItemsSelected)
                {
                    ConfirmItems();
                }
            };

            _signatureButton.Clicked += (s, e) =>
            {
                /// Goto the next page if there are any items chosen.
                if (ViewModel.ItemsSelected)
                {
                    ConfirmItems();
                }
            };

            _floatTransferButton.Clicked += (s, e) =>
            {
                /// Sends empty byte[] as signature because float transfer does not require signature.
                if (ViewModel.ItemsSelected)
                {
                    // EmptyImage stands in for the signature bytes on this path.
                    var byteSignature = EmptyImage;
                    ViewModel.SubmitTransferTicket(byteSignature);
                }
            };

            /// Listener to handle when transfer ticket submitted successfully.
            ViewModel.TranserTicketSubmitted += (sender, args) =>
            {
                // Picks the plural when more than one item was chosen. One item gives "Success! 1
                // item transferred", three give "Success! 3 items transferred", and zero falls to
                // the singular wording.
                string transferred_items_count;
                if (ViewModel.ChosenItems.Count > 1)
                {
                    transferred_items_count = "Success! " + string.Format("{0}", ViewModel.ChosenItems.Count) +
                                              " items transferred";

                }
                else
                {
                    transferred_items_count = "Success! " + string.Format("{0}", ViewModel.ChosenItems.Count) +
                                              " item transferred";
                }

                // Shows the toast for 5, then resets navigation to a new TransferOptionItem(true).
                ShowToast(transferred_items_count, "Success", 5);

                ResetNavigationStack(new TransferOptionItem(true));
            };

            /// Listener to handle if the transfer ticket submission fails.
            ViewModel.TransferTicketFailed += (sender, args) =>
            {
                /// format the transfer failed error message
                string errorMessage = string.IsNullOrWhiteSpace(args) ? "" : $" - {args}";
                /// display transfer failed message to the user
                ShowAlert($"Transfer request Failed{errorMessage}", "Please try again");
            };

            // Lets the view model start the same confirmation path as the buttons; this handler
            // does not check ItemsSelected itself.
            ViewModel.ShouldGotoNextPage += (s, e) =>
            {
                ConfirmItems();
            };

            // The view model decides the button and count texts, and the page only copies them
            // onto the controls.
            ViewModel.ShouldChangeTransferButtonText += (s, e) =>
            {
                _transferButton.Text = e;
            };

            ViewModel.ShouldChangeTransferLabelText += (s, e) =>
            {
                _itemCount.Text = e;
            };

            // Called after the handlers above are attached, so any ShouldChangeTransferButtonText
            // it raises reaches the button.
            ViewModel.SetTransferButtonText();
        }

        /// <summary>
        /// Only pick ticket mode toggles a row in the chosen list; in other modes a tap is logged
        /// and nothing else happens. The as cast hands null on when the row is not a
        /// CheckableCardViewCellModel.
        /// </summary>
        internal void GotoItem(CardViewCellModel model)
        {
            /// Handles when the user chooses an item to transfer.
            if (_isPickTicket)
            {
                /// Adds or removes item from chosen list
                ViewModel.AddRemoveItemToChosenList(model as CheckableCardViewCellModel);
            }
        }

        /// 1x1 transparent white pixel GIF image
        private static readonly byte[] EmptyImage =
        {
            71, 73, 70, 56, 55, 97, 1, 0, 1, 0, 128, 1, 0, 255, 255, 255, 0, 0, 0, 44, 0, 0, 0, 0,
            1, 0, 1, 0, 0, 2, 2, 68, 1
        };

        /// <summary>
        /// Runs from the buttons and from ShouldGotoNextPage. It is async void, so callers do not
        /// wait for the navigation to finish.
        /// </summary>
        private async void ConfirmItems()
        {
            // Entering only when navigation is available, and calling FinishedNavProcess at the
            // end, pairs each start with a finish. FinishedNavProcess runs even when the
            // certificate check below declines.
            if (AppInfo.IsNavigationAvailable())
            {
                /// Verify page is visible before signature request!
                if (!_isPickTicket)
                {
                    // A free transfer continues only if CanIgnoreCertIssues returns true, given
                    // this page's prompt. The employee page gets Express or
                    // TransferSignatureSelection, null ticket and items, and the chosen count.
                    if (await ViewModel.CanIgnoreCertIssues(this.PromptIgnoreCertificationIssues))
                    {
                        await NavigateTo(new EmployeeSearchSelectionPage(_isExpress ? EmployeeListingType.Express : EmployeeListingType.TransferSignatureSelection, null, null, ViewModel.ChosenItems.Count), false, true);
                    }
                }
                else
                {
                    //Creat Transfer Ticket & transfer items.
                    var transferTicket = new SqlTransferTicket()
                    {
                        RecordId = Guid.NewGuid(),
                        FromId = _pickTicket.FromId ?? Guid.Empty,
                        FromName = _pickTicket.From,
                        ToId = _pickTicket.ForId ?? Guid.Empty,
                        ToName = _pickTicket.For,
                        FromCostCenterId = _pickTicket.FromCostCenterId ?? Guid.Empty,
                        FromCostCenterName = _pickTicket.FromCostCenter,
                        FromCostCodeId = _pickTicket.FromCostCodeId ?? Guid.Empty,
                        FromCostCodeName = _pickTicket.FromCostCode,
                        ToCostCodeId = _pickTicket.ForCostCodeId ?? Guid.Empty,
                        ToCostCodeName = _pickTicket.ForCostCode,
                        ToCostCenterId = _pickTicket.ForCostCenterId ?? Guid.Empty,
                        ToCostCenterName = _pickTicket.ForCostCenter,
                        ToResponsiblePartyId = _pickTicket.ResponsiblePartyId ?? Guid.Empty,
                        ToResponsiblePartyName = _pickTicket.ResponsiblePartyName,
                        Notes = _pickTicket.Note
                    };

                    // Builds one transfer line per chosen item. PickTicketPickedId ties each line
                    // back to its picked pick ticket entry.
                    var transferTicketItems = new List<SqlTransferItem>();
                    foreach (var itemChoice in ViewModel.ChosenItems)
                    {
                        transferTicketItems.Add(new SqlTransferItem
                        {
                            ToolId = itemChoice.ItemId,
                            Quantity = itemChoice.Quantity,
                            Type = itemChoice.ItemType,
                            PickTicketPickedId = itemChoice.PickTicketPickedId,
                        });
                    }

                    ViewModel.LogAction(LogActionType.Clicked, "Transfer Pressed");
                    // Unlike the free-transfer path, the prepared ticket and its lines go to the
                    // employee selection page with the PickTicketsSignatureSelection type.
                    await NavigateTo(new EmployeeSearchSelectionPage(EmployeeListingType.PickTicketsSignatureSelection, transferTicket, transferTicketItems, ViewModel.ChosenItems.Count), false, true);
                }
                // Reached after either branch's navigation has been awaited.
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
