/*
 * Builds an editable label/value cell for CodeEditViewCellModel, with an optional barcode scan
 * button. The value is shown in a label until the hidden entry gains focus. The entry is then
 * shown with the current value, and on losing focus its text is handed back through
 * InvokeFinishedEntry. The constructor works out two line widths from the screen size and gives
 * them to each view model it is bound to. OnBindingContextChanged wires the model's
 * ShouldFocusEntry and ShouldTryFillCode events and the controls' events, and must run before any
 * of the handlers can act.
 */
using Xamarin.Forms;
using static Xamarin.Forms.VisualElement;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class CodeEditViewCell : ViewCell
    {
        Entry _editEntry;

        Controls.EImageButton _scanButton;

        double _smallLineLength;
        double _fullLineLength;

        Controls.EStackLayout _editLayout;
        Controls.ELabel _detailLabel;

        public ViewModels.CodeEditViewCellModel ViewModel => BindingContext as ViewModels.CodeEditViewCellModel;

        public CodeEditViewCell()
        {
            // Starts hidden; it is only shown by OnEditEntryFocused, so the label is what the user
            // sees by default.
            _editEntry = new Controls.EEntry { IsVisible = false };

            var label = new Controls.ELabel(false, false);

            _detailLabel = new Controls.ELabel(false, false);

            var line = new BoxView { Color = AppInfo.Material.Colour.ComplimentaryColour, HeightRequest = 2, WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width };

            _scanButton = new Controls.EImageButton
            {
                Source = AppInfo.Material.Icons.ScanIcon,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
            };

            label.SetBinding(Label.TextProperty, "Label");
            _detailLabel.SetBinding(Label.TextProperty, "Value");
            _detailLabel.SetBinding(Label.HorizontalTextAlignmentProperty, "HorizontalAlignment");
            label.SetBinding(Label.TextProperty, "Label");
            label.SetBinding(Label.TextColorProperty, "LabelColor");
            _detailLabel.SetBinding(Label.TextColorProperty, "ValueColor");
            _editEntry.SetBinding(Entry.TextProperty, "Value");
            _editEntry.SetBinding(Entry.TextColorProperty, "ValueColor");
            this.SetBinding(ClassIdProperty, "RowItemClassId");
            // The underline is shown only while the row is in editing mode.
            line.SetBinding(IsVisibleProperty, "EditingCell");
            _scanButton.SetBinding(IsVisibleProperty, "ShowBarcodeScanIcon");

            var horizontalScanInset = 5;
            // The scan button takes a cell height plus the inset on both sides. For example, with
            // CellHeightSmall 44, it is 54 wide.
            var scanButtonWidth = AppInfo.Material.Size.CellHeightSmall + (horizontalScanInset * 2);

            // The full line is the screen width less the large padding on both sides; the short
            // line leaves room for the scan button. For example, with a 360 screen and padding 16,
            // they are 328 and 274.
            _fullLineLength = AppInfo.DeviceSpec.ScreenSize.Width - (AppInfo.Material.Size.PaddingLarge * 2);
            _smallLineLength = _fullLineLength - scanButtonWidth;

            _editLayout = new Controls.EStackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    label,_detailLabel, _editEntry, line
                }
            };

            View = new Controls.EStackLayout
            {
                HeightRequest = AppInfo.Material.Size.CellHeightSmall,
                Children =
                {
                    new Controls.EStackLayout
                    {
                        // Zero spacing keeps the edit column and scan button tight together, so
                        // the widths computed above add up to the padded row.
                        Spacing = 0,
                        Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0),
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            _editLayout,

                            //Scan button
                            new Controls.EStackLayout
                            {
                                HorizontalOptions = LayoutOptions.End,
                                Padding = horizontalScanInset,
                                Children = { _scanButton }
                            }
                        }
                    }
                }
            };
        }

        ViewModels.CodeEditViewCellModel _subscribedModel;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Handlers from the previous context are removed before new ones are attached, so a
            // reused cell keeps a single set of handlers and old view models are released.
            if (_subscribedModel != null)
            {
                _subscribedModel.ShouldFocusEntry -= OnShouldFocusEntry;
                _subscribedModel.ShouldTryFillCode -= OnShouldTryFillCode;
                _subscribedModel = null;
            }
            // These are removed even when no model was subscribed; removing a handler that is not
            // attached does nothing, so the later additions never stack up.
            _editEntry.Focused -= OnEditEntryFocused;
            _editEntry.Unfocused -= OnEditEntryUnfocused;
            _scanButton.Clicked -= OnScanButtonClicked;
            _editEntry.TextChanged -= OnEditEntryTextChanged;

            if (BindingContext != null)
            {
                ViewModel.SmallLineLength = _smallLineLength;
                ViewModel.FullLineLength = _fullLineLength;
                // The width is fixed once per binding from IsBarcode; a later change to IsBarcode
                // does not resize the column here.
                _editLayout.WidthRequest = ViewModel.IsBarcode ? _smallLineLength : _fullLineLength;
                _subscribedModel = ViewModel;
                _subscribedModel.ShouldFocusEntry += OnShouldFocusEntry;

                _editEntry.Focused += OnEditEntryFocused;

                _editEntry.Unfocused += OnEditEntryUnfocused;

                _scanButton.Clicked += OnScanButtonClicked;
                _subscribedModel.ShouldTryFillCode += OnShouldTryFillCode;

                _editEntry.TextChanged += OnEditEntryTextChanged;
            }
        }

        void OnShouldFocusEntry(object s, object e)
        {
            // This focuses the entry even while it is hidden, and the Focused handler below
            // decides whether to reveal it.
            _editEntry.Focus();
        }

        void OnEditEntryFocused(object s, FocusEventArgs e)
        {
            // The entry is revealed and loaded from Value only in editing mode. Otherwise it gains
            // focus but stays hidden, with the label still shown.
            if (ViewModel.EditingCell)
            {
                _editEntry.IsVisible = true;
                _editEntry.Text = ViewModel.Value;
                _detailLabel.IsVisible = false;
            }
        }

        void OnEditEntryUnfocused(object s, FocusEventArgs e)
        {
            _editEntry.IsVisible = false;
            // This runs on every focus loss, whether or not the entry was revealed. It passes
            // whatever text the entry holds to the view model.
            ViewModel.InvokeFinishedEntry(_editEntry.Text);
            _detailLabel.IsVisible = true;
        }

        void OnScanButtonClicked(object s, object e)
        {
            ViewModel.ClickedScanIcon();
        }

        void OnShouldTryFillCode(object s, string e)
        {
            // A scanned code is applied only while the user is editing. The update is posted to
            // the main thread because the event may arrive from elsewhere, and it sets both the
            // model and the entry so that they agree.
            if (_editEntry.IsFocused)
                Device.BeginInvokeOnMainThread(() =>
                {
                    ViewModel.Value = e;
                    _editEntry.Text = e;
                });
        }

        void OnEditEntryTextChanged(object s, TextChangedEventArgs e)
        {
            // Mirrors each keystroke into the label, so the label shows the latest text as soon as
            // the entry is hidden again.
            _detailLabel.Text = e.NewTextValue;
        }
    }
}
