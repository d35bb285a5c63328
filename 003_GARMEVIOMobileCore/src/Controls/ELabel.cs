using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The app's Label. A clickable label raises Clicked when tapped; with removeSpaces the text
    /// is shown without leading and trailing spaces; autoFit keeps the text on one line; bold
    /// makes it bold. AutoWrap chooses between wrapping and truncating long text.
    /// </summary>
    public class ELabel : Label
    {
        readonly bool _removeSpaces;

        public event EventHandler Clicked;

        public ELabel(bool isClickable = false, bool removeSpaces = true, bool autoFit = false, bool bold = false)
        {
            _removeSpaces = removeSpaces;

            if (isClickable)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => Clicked?.Invoke(this, EventArgs.Empty);
                GestureRecognizers.Add(tap);
            }

            if (autoFit)
            {
                LineBreakMode = LineBreakMode.NoWrap;
            }

            if (bold)
            {
                FontAttributes = FontAttributes.Bold;
            }
        }

        /// <summary>
        /// True wraps long text onto more lines; false cuts it off with an ellipsis.
        /// </summary>
        public bool AutoWrap
        {
            get => LineBreakMode == LineBreakMode.WordWrap;
            set => LineBreakMode = value ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Set as a renderer sets it, so a binding of Text stays and its later values show.
            if (_removeSpaces && propertyName == TextProperty.PropertyName && Text != null && Text != Text.Trim())
            {
                ((IElementController)this).SetValueFromRenderer(TextProperty, Text.Trim());
            }
        }
    }
}
