using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Display each item in the item list
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemTemplate : ContentView
    {
        /// <summary>
        /// Handlers receive the tap's own sender and arguments, not this template.
        /// </summary>
        public event EventHandler ItemSelected;


        /// <summary>
        /// Connect the controls to their values
        /// </summary>
        public ItemTemplate()
        {
            InitializeComponent();
        }


        /// <summary>
        /// When tapped, raise the ItemSelected event
        /// </summary>
        /// <param name="sender">Who called the event</param>
        /// <param name="e">The event arguments</param>
        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // Null-conditional, so a tap raises nothing when the hosting list has not subscribed.
            ItemSelected?.Invoke(sender, e);
        }
    }
}
