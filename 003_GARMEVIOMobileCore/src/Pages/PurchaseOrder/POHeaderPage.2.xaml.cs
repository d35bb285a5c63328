/*
 * Xamarin.Forms page whose constructor only builds the layout declared in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.PurchaseOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POHeaderPage : ContentPage
	{
		public POHeaderPage ()
		{
			// Named XAML elements stay null until this call runs.
			InitializeComponent ();

		}
	}
}
