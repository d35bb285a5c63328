// Stand-in for ZXing.Net.Mobile.Forms (not served here): the camera scan page and its overlay, as EBarcodeScanPage uses them.
// There is no camera: a frame fed to the page (Feed, by a test or the host) is decoded by the served ZXing.Net,
// and a barcode found while the page is scanning is raised as OnScanResult.
using System;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool UseNativeScanning { get; set; }
        public bool? TryHarder { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingDefaultOverlay : Grid
    {
        private readonly Button _flashButton;

        public ZXingDefaultOverlay()
        {
            _flashButton = new Button { Text = "Flash", IsVisible = false };
            _flashButton.Clicked += (s, e) => FlashButtonClicked?.Invoke(_flashButton, e);
            Children.Add(_flashButton);
        }

        public event EventHandler FlashButtonClicked;

        public bool ShowFlashButton
        {
            get => _flashButton.IsVisible;
            set => _flashButton.IsVisible = value;
        }
    }

    public class ZXingScannerPage : ContentPage
    {
        private readonly MobileBarcodeScanningOptions _options;

        public ZXingScannerPage(MobileBarcodeScanningOptions options = null, View customOverlay = null)
        {
            _options = options ?? new MobileBarcodeScanningOptions();
            Overlay = customOverlay;
            if (customOverlay != null)
                Content = customOverlay;
        }

        public event ScanResultDelegate OnScanResult;

        public View Overlay { get; }

        public bool IsScanning { get; set; }

        public bool IsTorchOn { get; private set; }

        public void ToggleTorch()
        {
            IsTorchOn = !IsTorchOn;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            IsScanning = false;
            base.OnDisappearing();
        }

        /// <summary>A camera frame: decoded with ZXing.Net; a barcode found while scanning is raised. Returns the result, or null.</summary>
        public Result Feed(LuminanceSource frame)
        {
            var reader = new BarcodeReaderGeneric();
            reader.Options.TryHarder = _options.TryHarder ?? false;
            var result = reader.Decode(frame);
            if (result != null && IsScanning)
                OnScanResult?.Invoke(result);
            return result;
        }
    }
}
