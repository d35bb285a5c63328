/*
 * Builds a segmented selector as a single Grid row of Buttons, with one star-width column per
 * segment. AddSegment puts the text, the button and its column at the same index, and each
 * button's Clicked handler sets SelectedSegment to that index. A change of SelectedSegment
 * recolors every button and then raises SelectedSegmentChanged; a change of either tint only
 * recolors.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls.Segment
{
    /// <summary>
    /// A row of segments, one of them selected. The selected segment is filled with TintColor and
    /// the others with OffTintColor. Selecting a segment, by a tap or by setting SelectedSegment,
    /// raises SelectedSegmentChanged with its index.
    /// </summary>
    public class ESegmentControl : ContentView
    {
        /// <summary>
        /// Both tints feed UpdateColors, so changing one after segments exist repaints every button
        /// at once.
        /// </summary>
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(ESegmentControl), Color.Default,
                propertyChanged: (b, o, n) => ((ESegmentControl)b).UpdateColors());

        public static readonly BindableProperty OffTintColorProperty =
            BindableProperty.Create(nameof(OffTintColor), typeof(Color), typeof(ESegmentControl), Color.Default,
                propertyChanged: (b, o, n) => ((ESegmentControl)b).UpdateColors());

        /// <summary>
        /// A bindable property calls propertyChanged only when the value differs, so tapping the
        /// segment that is already selected raises no event. There is no range check: an index with
        /// no button leaves every segment drawn as unselected.
        /// </summary>
        public static readonly BindableProperty SelectedSegmentProperty =
            BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(ESegmentControl), 0,
                propertyChanged: (b, o, n) => ((ESegmentControl)b).OnSelectedSegmentChanged((int)n));

        readonly Grid _grid;
        /// <summary>
        /// Holds the buttons at the same indexes as Segments, which EnableSegment and UpdateColors
        /// rely on.
        /// </summary>
        readonly List<Button> _buttons = new List<Button>();

        public event EventHandler<int> SelectedSegmentChanged;

        public ESegmentControl()
        {
            _grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            Content = _grid;
        }

        /// <summary>
        /// The segment texts, in order.
        /// </summary>
        public List<string> Segments { get; } = new List<string>();

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        public Color OffTintColor
        {
            get => (Color)GetValue(OffTintColorProperty);
            set => SetValue(OffTintColorProperty, value);
        }

        public int SelectedSegment
        {
            get => (int)GetValue(SelectedSegmentProperty);
            set => SetValue(SelectedSegmentProperty, value);
        }

        public void AddSegment(string text, bool enabled = true)
        {
            // The index is read before the add and captured by the Clicked handler, so the third
            // segment added always selects 2.
            var index = Segments.Count;
            var button = new Button
            {
                Text = text,
                IsEnabled = enabled,
                CornerRadius = 0,
            };
            button.Clicked += (s, e) => SelectedSegment = index;

            Segments.Add(text);
            _buttons.Add(button);
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            _grid.Children.Add(button, index, 0);
            UpdateColors();
        }

        /// <summary>
        /// Enables or disables the segment with the given text.
        /// </summary>
        public void EnableSegment(string text, bool enabled)
        {
            // IndexOf returns the first match, so with duplicate texts only the earliest segment
            // changes; an unknown text is ignored.
            var index = Segments.IndexOf(text);
            if (index >= 0)
            {
                _buttons[index].IsEnabled = enabled;
            }
        }

        void OnSelectedSegmentChanged(int index)
        {
            // The colors change before the event, so handlers run with the buttons already showing
            // the new selection.
            UpdateColors();
            SelectedSegmentChanged?.Invoke(this, index);
        }

        void UpdateColors()
        {
            for (var i = 0; i < _buttons.Count; i++)
            {
                var selected = i == SelectedSegment;
                // The selected button gets a TintColor fill and white text. The others are
                // transparent with OffTintColor text, and every button has an OffTintColor border
                // of width 1.
                _buttons[i].BackgroundColor = selected ? TintColor : Color.Transparent;
                _buttons[i].TextColor = selected ? Color.White : OffTintColor;
                _buttons[i].BorderColor = OffTintColor;
                _buttons[i].BorderWidth = 1;
            }
        }
    }
}
