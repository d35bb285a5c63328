/*
 * Moves an indicator line under whichever button of a segmented row is selected or clicked. The
 * attached StackLayout must hold a StackLayout of buttons as child 0 and, as child 1, a
 * StackLayout whose first child is a BoxView. On every LayoutChanged of that layout, each button's
 * Clicked is hooked once. If SelectedIndex is in range, the BoxView is then placed under that
 * button. SelectedColor and SelectedHeight are copied onto the BoxView each time it is placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class SegmentBehavior : Behavior<StackLayout>
    {
        /// <summary>
        /// Buttons that already have a Clicked handler; HashSet.Add returns false for a repeat,
        /// which stops each layout pass from adding another handler to the same button.
        /// </summary>
        private readonly HashSet<Button> subscribedButtons = new HashSet<Button>();
        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.CreateAttached(nameof(SelectedColor), typeof(Color),
                typeof(SegmentBehavior), defaultValue: Color.Transparent, BindingMode.TwoWay);

        /// <summary>
        /// Zero-based position counted among Button children only; the default -1 selects none.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.CreateAttached(nameof(SelectedIndex), typeof(int),
                typeof(SegmentBehavior), defaultValue: -1, BindingMode.TwoWay);

        public static readonly BindableProperty SelectedHeightProperty =
            BindableProperty.CreateAttached(nameof(SelectedHeight), typeof(double),
                typeof(SegmentBehavior), defaultValue: 1.0, BindingMode.TwoWay);

        public Color SelectedColor
        {
            get
            {
                return (Color)GetValue(SelectedColorProperty);
            }
            set
            {
                // Equal values return early so no change notification is raised for them; the
                // other two setters work the same way.
                if (SelectedColor == value) return;
                SetValue(SelectedColorProperty, value);
                OnPropertyChanged(nameof(SelectedColor));
            }
        }

        public int SelectedIndex
        {
            get
            {
                return (int)GetValue(SelectedIndexProperty);
            }
            set
            {
                if (SelectedIndex == value) return;
                SetValue(SelectedIndexProperty, value);
                OnPropertyChanged(nameof(SelectedIndex));
            }
        }

        public double SelectedHeight
        {
            get
            {
                return (double)GetValue(SelectedHeightProperty);
            }
            set
            {
                if (SelectedHeight == value) return;
                SetValue(SelectedHeightProperty, value);
                OnPropertyChanged(nameof(SelectedHeight));
            }
        }

        protected override void OnAttachedTo(StackLayout bindable)
        {
            // The work runs on each layout pass rather than once, because the button Bounds used
            // to place the indicator are only filled in after layout.
            bindable.LayoutChanged += (s, e) => {
                SubscribeButtonsAndSetDefault(bindable, true);
            };

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(StackLayout bindable)
        {
            UnSubscribeButtons(bindable);

            base.OnDetachingFrom(bindable);
        }

        private void SubscribeButtonsAndSetDefault(StackLayout layout, bool doSubscribe)
        {
            // Indexing Children[0] and Children[1] throws if the layout has fewer than two
            // children; a wrong view type in either slot just returns.
            if (!(layout.Children[0] is StackLayout buttonsLayout))
                return;

            var selectedLayout = layout.Children[1];

            if (!(selectedLayout is StackLayout))
                return;

            // If Children is null, ?. yields null, ! keeps it null and ?? turns it into true, so a
            // missing list and a list without buttons both return.
            if (!buttonsLayout.Children?.Any(w => w is Button) ?? true)
                return;

            if (!(selectedLayout as StackLayout).Children?.Any(w => w is BoxView) ?? true)
                return;

            var index = 0;

            foreach (var view in buttonsLayout.Children) {
                var count = buttonsLayout.Children.Where(w => w is Button).Count();

                // Non-button views are skipped before index++, so index counts buttons only: with
                // children Label, Button, Button and SelectedIndex 1, the third child is chosen.
                if (!(view is Button button))
                    continue;

                if (doSubscribe && subscribedButtons.Add(button)) {
                    button.Clicked += (s, a) =>
                    {
                        UpdateSelected(button, selectedLayout as StackLayout);
                    };
                }

                // An index of -1, or one at or above the button count, places nothing but still
                // lets the click handlers be hooked above.
                if (SelectedIndex >= 0 && SelectedIndex < count) {
                    if (index == SelectedIndex) {
                        UpdateSelected(button, selectedLayout as StackLayout);
                    }
                }

                index++;
            }
        }

        private void UnSubscribeButtons(StackLayout layout)
        {
            if (!(layout.Children[0] is StackLayout buttonsLayout))
                return;

            if (!buttonsLayout.Children?.Any(w => w is Button) ?? true)
                return;

            foreach (var view in layout.Children) {
                if (!(view is Button button))
                    continue;

                button.Clicked -= (s, a) =>
                {
                    UpdateSelected(button, null);
                };
            }
        }

        private void UpdateSelected(Button button, StackLayout layout)
        {
            // Bounds is the button's rectangle inside its row; with Left 120 and Width 80 the
            // BoxView gets a left margin of 120 and a width of 80, which lines up when both rows
            // start at the same x.
            var position = button.Bounds;

            // Only the first child of the indicator row is moved, and only when it is a BoxView.
            if (!(layout.Children[0] is BoxView selected))
                return;

            selected.Margin = new Thickness(position.Left, 0, 0, 0);
            selected.WidthRequest = position.Width;
            selected.HeightRequest = SelectedHeight;
            selected.Color = SelectedColor;
        }
    }
}
