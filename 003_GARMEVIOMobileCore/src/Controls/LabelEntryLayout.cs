/*
 * Builds a tappable form row: a bold label on the left and an editable entry on the right, with an
 * optional separator underneath. Both child controls use this layout as their binding context, so
 * the LabelText, DetailEntryText and Separator properties drive them directly. A tap dims the row,
 * fades it back and raises Clicked.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Class defining a label and entry layout
    /// </summary>
    public class LabelEntryLayout : EStackLayout
    {
        /// <summary>
        /// Label Text property
        /// </summary>
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(propertyName: nameof(LabelText), typeof(string), typeof(LabelEntryLayout), defaultValue: string.Empty);

        /// <summary>
        /// Detail Entry Text property
        /// </summary>
        public static readonly BindableProperty DetailEntryTextProperty = BindableProperty.Create(propertyName: nameof(DetailEntryText), typeof(string), typeof(LabelEntryLayout), defaultValue: string.Empty);

        /// <summary>
        /// Separator property
        /// </summary>
        public static readonly BindableProperty SeparatorProperty = BindableProperty.Create(propertyName: nameof(Separator), typeof(bool), typeof(LabelEntryLayout), defaultValue: false);

        /// <summary>
        /// Raised from the tap handler with this layout as sender and null event args.
        /// </summary>
        public event EventHandler Clicked;

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set
            {
                // The ordinal comparison skips SetValue and the extra notification when the text
                // is unchanged, so setting "Name" twice notifies only once.
                if (string.Equals(LabelText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(LabelTextProperty, value);
                // Raised explicitly after SetValue so the label bound to nameof(LabelText)
                // refreshes.
                OnPropertyChanged(nameof(LabelText));
            }
        }
        public string DetailEntryText
        {
            get => (string)GetValue(DetailEntryTextProperty);
            set
            {
                if (string.Equals(DetailEntryText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(DetailEntryTextProperty, value);
                OnPropertyChanged(nameof(DetailEntryText));
            }
        }

        public bool Separator
        {
            get => (bool)GetValue(SeparatorProperty);
            set
            {
                if (Separator.Equals(value))
                {
                    return;
                }

                SetValue(SeparatorProperty, value);
                OnPropertyChanged(nameof(Separator));
            }
        }

        /// <summary>
        /// Public field assigned once in the constructor. Its Text is bound to DetailEntryText, so
        /// callers can reach the entry control itself while the value stays in sync.
        /// </summary>
        public EEntry Entry;

        public LabelEntryLayout()
        {
            HeightRequest = AppInfo.Material.Size.CellHeightSmall;
            Orientation = StackOrientation.Vertical;

            // Setting BindingContext to this makes the binding path resolve against this layout's
            // own properties rather than any inherited context. The label takes 30% of the screen
            // width and the entry 60%; on a 400-wide screen that is 120 and 240, which leaves 40
            // for padding and spacing.
            var labelHolder = new ELabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.3,
                BindingContext = this
            };
            labelHolder.SetBinding(Label.TextProperty, new Binding(nameof(LabelText)));

            Entry = new EEntry
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.6,
                BindingContext = this,
				TextColor = AppInfo.Material.Colour.SecondaryDark
			};

            // Entry.Text binds two-way by default, so typing in the entry writes back into
            // DetailEntryText.
            Entry.SetBinding(Xamarin.Forms.Entry.TextProperty, new Binding(nameof(DetailEntryText)));

            var labelLine = new EStackLayout
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, 0, AppInfo.Material.Size.PaddingLarge, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { labelHolder, Entry }
            };

            var cellSeperator = new EBoxView
            {
                BindingContext = this
            };

            // Separator defaults to false, so the line stays hidden unless a caller turns it on.
            cellSeperator.SetBinding(IsVisibleProperty, new Binding(nameof(Separator)));

            Children.Add(labelLine);
            Children.Add(cellSeperator);

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (s, e) =>
            {
                // The row drops to 0.6 opacity and then animates back to 1 over 250 ms. FadeTo is
                // not awaited, so Clicked fires while the fade is still running.
                Opacity = 0.6;
                this.FadeTo(1, 250);
                Clicked?.Invoke(this, null);
            };

            GestureRecognizers.Add(tgr);
        }
    }
}
