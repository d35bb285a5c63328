/*
 * Entry subclass that adds styling settings (alignment, border, border colour, placeholder colour,
 * capitalisation) and a character limit. Each setting is a plain property that raises a change
 * notification only when its value really changes. The constructor sets the default font, colours
 * and layout from AppInfo.Material and hooks its own TextChanged handler, which keeps the text
 * within CharacterLimit.
 */
using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class EEntry : Entry
    {
        #region Private Fields

        private TextAlignment _alignment;
        private bool _bordered;
        private int _characterLimit;
        private Color _placeholderTextColor;
        private bool _capitaliseEntry;
        private Color _borderColor;
        #endregion

        #region Public Properties

        public TextAlignment Alignment
        {
            get => _alignment;
            set
            {
                // The equality check skips no-op assignments, so listeners hear only real changes.
                if (_alignment == value)
                    return;

                _alignment = value;
                OnPropertyChanged();
            }
        }

        public bool Bordered
        {
            get => _bordered;
            set
            {
                if (_bordered == value)
                    return;

                _bordered = value;
                OnPropertyChanged();
            }
        }

        public int CharacterLimit
        {
            get => _characterLimit;
            set
            {
                if (_characterLimit == value)
                    return;

                _characterLimit = value;
                OnPropertyChanged();
            }
        }

        public Color PlaceholderTextColor
        {
            get => _placeholderTextColor;
            set
            {
                if (_placeholderTextColor == value)
                    return;

                _placeholderTextColor = value;
                OnPropertyChanged();
            }
        }

        public bool CapitaliseEntry
        {
            get => _capitaliseEntry;
            set
            {
                if (_capitaliseEntry == value)
                    return;

                _capitaliseEntry = value;
                OnPropertyChanged();
            }
        }

        public Color BorderColor
        {
            get => _borderColor;
            set
            {
                if (_borderColor == value)
                    return;

                _borderColor = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Constructors

        public EEntry()
        {
            Bordered = true;
            // The handler is attached to this control's own event, so trimming happens however
            // Text is changed, including by binding.
            TextChanged += OnTextChanged;
            // Zero means unlimited, because OnTextChanged trims only when CharacterLimit is above
            // zero.
            CharacterLimit = 0;
            FontSize = AppInfo.Material.Font.Medium;
            BackgroundColor = AppInfo.Material.Colour.PrimaryBackground;
            TextColor = AppInfo.Material.Colour.PrimaryDark;
            VerticalOptions = LayoutOptions.Center;
            PlaceholderColor = AppInfo.Material.Colour.SecondaryDark;
        }
        #endregion

        #region Private Functions
        private void OnTextChanged(object sender, EventArgs args)
        {
            var entry = sender as Entry;
            if (entry == null)
                return;

            // A null Text is treated as empty, so the Length check cannot throw.
            var text = entry.Text ?? "";
            if (CharacterLimit > 0)
            {
                if (text.Length > CharacterLimit)
                {
                    // Only the last character is removed. With a limit of 5, typing "abcdef"
                    // becomes "abcde". Setting Text raises TextChanged again, so longer pasted
                    // text loses one trailing character per pass until it fits.
                    text = text.Remove(text.Length - 1);
                    entry.Text = text;
                }
            }
        }
        #endregion
    }
}
