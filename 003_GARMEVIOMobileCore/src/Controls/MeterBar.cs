/*
 * Content view holding one two-way bindable double, Signal, which defaults to 0.0 and is read and
 * written through the bindable property store.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    public class MeterBar : ContentView
    {
        public static readonly BindableProperty SignalProperty =
                BindableProperty.Create("Signal", typeof(double), typeof(MeterBar),
                    defaultValue: 0.0,
                    BindingMode.TwoWay
        );

        public double Signal
        {
            set
            {
                // Equal values return before SetValue, so no change notification is raised for
                // them.
                if (Signal == value) return;
                SetValue(SignalProperty, value);
                OnPropertyChanged("Signal");
            }
            get
            {
                return (double)GetValue(SignalProperty);
            }
        }
    }




}
