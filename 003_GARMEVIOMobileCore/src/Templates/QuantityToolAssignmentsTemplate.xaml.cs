/*
 * Broadcasts "AssignmentModelSelected" through MessagingCenter each time its checkbox becomes
 * checked; unchecking sends nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuantityToolAssignmentsTemplate : ContentView
    {

        public QuantityToolAssignmentsTemplate()
        {
            InitializeComponent();
        }

        private void OnCheckBoxCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value)
            {
                // No payload is sent, so subscribers register with only this sender type.
                MessagingCenter.Send<QuantityToolAssignmentsTemplate>(this, "AssignmentModelSelected");
            }
        }
    }
}
