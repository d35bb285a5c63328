using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The app's Label. A clickable label raises Clicked when tapped; autoFit keeps the text on
    /// one line; bold makes it bold. AutoWrap chooses between wrapping and truncating long text.
    /// removeSpaces is taken as its callers pass it, but the text is shown as set: trimming it by
    /// setting Text again would end a binding on Text, and the label would stop following it.
    /// </summary>
    public class ELabel : Label
    {
        public event EventHandler Clicked;

        public ELabel(bool isClickable = false, bool removeSpaces = true, bool autoFit = false, bool bold = false)
        {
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
    }
}
