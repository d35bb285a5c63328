/*
 * Xamarin.Forms content page whose layout comes entirely from its XAML.
 */
namespace GARMEVIO.Mobile.Core.Pages.Receiving
{
    using Xamarin.Forms;

    public partial class ReceiptAttachmentPage : ContentPage
    {
        public ReceiptAttachmentPage()
        {
            // Builds the controls declared in XAML; named elements stay null until then.
            InitializeComponent();
        }
    }
}
