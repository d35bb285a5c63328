/*
 * Camera scan page pushed onto and popped from a parent ContentPage; results arrive through
 * OnScanResult, and Closed is a separate event.
 */
namespace GARMEVIO.Mobile.Core.Pages
{
	using System;
	using System.Threading.Tasks;
	using Xamarin.Forms;

	public interface IBarcodeScanPage
	{
		event EventHandler Closed;
		event EventHandler<CameraScannedBarcodeEventArgs> OnScanResult;

		bool IsScanning { get; set; }

		Task PushPageAsync(ContentPage parent);
		Task<Page> PopPageAsync(ContentPage parent);
	}
}
