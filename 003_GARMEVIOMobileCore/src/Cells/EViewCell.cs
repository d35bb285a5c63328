/*
 * Xamarin.Forms view cell that raises Clicked after the base tap handling, and holds a Selectable
 * flag, true from construction, that notifies bindings only when its value actually changes.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class EViewCell : ViewCell
    {
        public event EventHandler Clicked;

        bool selectable;

        public bool Selectable
        {
            get => selectable;

            set
            {
                if (selectable == value)
                    return;

                selectable = value;

                OnPropertyChanged(nameof(Selectable));
            }
        }

        public EViewCell()
        {
            Selectable = true;
        }

        protected override void OnTapped()
        {
            base.OnTapped();

            // Handlers receive null rather than EventArgs.Empty as the event arguments.
            Clicked?.Invoke(this, null);
        }
    }
}
