using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// An Image that raises Clicked when tapped while IsClickable. ButtonLabelFor names what the
    /// button is for ("FROM", "TO"), so a shared handler can tell buttons apart.
    /// </summary>
    public class EImageButton : Image
    {
        public static readonly BindableProperty IsClickableProperty =
            BindableProperty.Create(nameof(IsClickable), typeof(bool), typeof(EImageButton), true);

        public event EventHandler Clicked;

        public EImageButton() : this(true)
        {
        }

        public EImageButton(bool isClickable)
        {
            IsClickable = isClickable;

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                if (IsClickable)
                {
                    Clicked?.Invoke(this, EventArgs.Empty);
                }
            };
            GestureRecognizers.Add(tap);
        }

        public bool IsClickable
        {
            get => (bool)GetValue(IsClickableProperty);
            set => SetValue(IsClickableProperty, value);
        }

        public string ButtonLabelFor { get; set; }
    }
}
