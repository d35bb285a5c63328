/*
 * Shows a camera barcode scanner page and re-publishes each decoded result through its own
 * OnScanResult event, dropping the first character of EAN-13 text on iOS. The constructor routes
 * the base scanner's result event into RaiseOnScanResult. OnAppearing adds a flash toggle to the
 * default overlay, and OnDisappearing raises Closed. Callers show and remove the page through
 * PushPageAsync and PopPageAsync.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class EBarcodeScanPage : ZXingScannerPage, IBarcodeScanPage
    {
        /// <summary>
        /// Hides the base event so subscribers get the string-based CameraScannedBarcodeEventArgs
        /// rather than the raw ZXing Result.
        /// </summary>
        public new event EventHandler<CameraScannedBarcodeEventArgs> OnScanResult;
        public new event EventHandler Closed;
        public EBarcodeScanPage() : base(new MobileBarcodeScanningOptions
            {
                UseNativeScanning = true,
                TryHarder = false
            },
            new ZXingDefaultOverlay())
        {
            Title = "Scan Barcode";
            // Every base result goes through RaiseOnScanResult, so the iOS EAN-13 adjustment
            // applies before any subscriber sees the text.
            base.OnScanResult += r => RaiseOnScanResult(r);
        }

        protected void RaiseOnScanResult(Result result)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Only EAN-13 on iOS is changed: a 13-character text such as "0123456789012" is
                // reported as its last 12 characters, "123456789012". Other formats and platforms
                // pass through unchanged.
                if (result.BarcodeFormat == BarcodeFormat.EAN_13)
                {
                    var text = result.Text.Substring(1);
                    OnScanResult?.Invoke(this, new CameraScannedBarcodeEventArgs(text));
                    return;
                }
            }

            OnScanResult?.Invoke(this, new CameraScannedBarcodeEventArgs(result.Text));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Overlay is ZXingDefaultOverlay overlay)
            {
                // The flash button and its handler are added only while the button is hidden, so
                // the page appearing again does not subscribe ToggleTorch a second time.
                if (!overlay.ShowFlashButton)
                {
                    overlay.ShowFlashButton = true;
                    overlay.FlashButtonClicked += (s, e) =>
                    {
                        ToggleTorch();
                    };
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Fires every time the page leaves the screen, with null event args.
            Closed?.Invoke(this, null);
        }

        bool IBarcodeScanPage.IsScanning
        {
            get => IsScanning;
            set => IsScanning = value;
        }

        public async Task PushPageAsync(ContentPage parent)
        {
            await parent.Navigation.PushAsync(this);
        }

        public async Task<Page> PopPageAsync(ContentPage parent)
        {
            if (parent.Navigation.NavigationStack.Count > 0)
            {
                // Always returns null after the removal check, never the removed page.
                Navigation.RemovePage(this);
            }

            return null;
        }
    }
}
