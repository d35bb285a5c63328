/*
 * Asks for a quantity when the checkbox is checked and, if confirmed, broadcasts it through
 * MessagingCenter; if cancelled, it unchecks the box again.
 */
using System;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Acr.UserDialogs;


namespace GARMEVIO.Mobile.Core.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OwnerOptionsTemplate : ContentView
    {
        public OwnerOptionsTemplate()
        {
            InitializeComponent();
        }

        private async void OnCheckBoxCheckedChanged(object sender, CheckedChangedEventArgs e) 
        {
            // Unchecking, including the reset below, skips the prompt, so reverting the box does
            // not reopen it.
            if (e.Value)
			{
                QuantityPromptResult result = await QuantityPromptHelper.GetQuantity();

                if (result.OkPressed)
                {
                    // Subscribers must register for this sender type with an int argument to
                    // receive the entered quantity.
                    MessagingCenter.Send<OwnerOptionsTemplate, int>(this, "OwnerModelSelected", result.Value);

                }
                else
                {
                    cbxOwnerSelected.IsChecked = false;
                }
            }
        }
    }
}
