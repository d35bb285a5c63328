/*
 * A text cell with preset text and detail colours that raises Clicked after the normal tap
 * handling and carries a HasDisclosure flag for bindings.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Cells
{
    public class NavigationCell : TextCell
    {
        public event EventHandler Clicked;
        private bool _hasDisclosure;

        public bool HasDisclosure
        {
            get { return _hasDisclosure; }
            set
            {
                // Equal values return early, so listeners hear only real changes.
                if (_hasDisclosure == value)
                {
                    return;
                }
                _hasDisclosure = value;
                OnPropertyChanged();
            }
        }

        public NavigationCell()
        {
            TextColor = AppInfo.Material.Colour.Black;
            DetailColor = AppInfo.Material.Colour.TextGrey;
        }

        protected override void OnTapped()
        {
            base.OnTapped();
            // Handlers get null event arguments and must not read them.
            Clicked?.Invoke(this,null);
        }
    }
}
