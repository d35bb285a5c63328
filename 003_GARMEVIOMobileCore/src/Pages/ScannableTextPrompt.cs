/*
 * Shows a text prompt whose field can be filled by a barcode or RFID scan as well as by typing.
 * PromptAsync resolves the prompt, records the requested scan type and starts the scanner in the
 * matching mode. It then waits for the user and stops the scanner afterwards. Scan handlers write
 * into the prompt only while one is open, and several RFIDs in one read raise WarnMultiple
 * instead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ScannableTextPrompt
    {
        private IDynamicTextPrompt _dynamicTextPrompt;
        /// <summary>
        /// Null whenever no prompt is open, so both IsPrompting properties then read false.
        /// </summary>
        private ScanType? _promptScanType;

        private readonly ScannerListener _listener;

        public ScannableTextPrompt()
        {
            // Listens as a keyboard wedge, so scans arrive through the same listener events as
            // other input.
            _listener = new ScannerListener(true, true, false)
            {
                UseAsKeyboardWedge = true
            };

            _listener.RfidsScanned += ProcessRfid;
            _listener.BarcodeScanned += ProcessBarcode;
        }

        public bool IsPromptingForBarcode => _dynamicTextPrompt != null && _promptScanType == ScanType.Barcode;
        public bool IsPromptingForRfid => _dynamicTextPrompt != null && _promptScanType == ScanType.Rfid;

        public event EventHandler WarnMultiple;

        public async Task<PromptResult> PromptAsync(PromptConfig config, ScanType scanType)
        {
            _dynamicTextPrompt = Resolver.Resolve<IDynamicTextPrompt>();
            _promptScanType = scanType;
            ConfigureScanner();
            // Scan events may call SetText while this await is pending; the prompt state is
            // cleared only after it returns.
            var result = await _dynamicTextPrompt.PromptAsync(config);
            _listener.Stop();
            _dynamicTextPrompt = null;
            _promptScanType = null;
            return result;
        }

        private void ConfigureScanner()
        {
            // Stopping first resets any earlier mode, then exactly one of the three Start calls
            // runs.
            _listener.Stop();

            if (IsPromptingForBarcode)
            {
                _listener.StartBarcode();
                return;
            }

            if (IsPromptingForRfid)
            {
                _listener.StartRfid();
                return;
            }

            // Any scan type other than Barcode or Rfid starts the listener in its general mode.
            _listener.Start();
        }

        private async void ProcessBarcode(object sender, ScannedBarcodeEventArgs e)
        {
            await SetText(e.Barcode);
        }

        private async void ProcessRfid(object sender, ScannedRfIdsEventArgs e)
        {
            // Exactly one tag fills the field; zero or several raise WarnMultiple with null event
            // args.
            if (e.Rfids.ToList().Count == 1) await SetText(e.Rfids.FirstOrDefault());
            else WarnMultiple?.Invoke(this, null);
        }

        /// <summary>
        /// Valid only while a prompt is open; otherwise _dynamicTextPrompt is null and the call
        /// throws.
        /// </summary>
        public string GetText()
        {
            return _dynamicTextPrompt.GetText();
        }

        public async Task SetText(string text)
        {
            // Waits 20 ms before writing; if the prompt has closed by then, the null check drops
            // the text.
            await Task.Delay(20);
            _dynamicTextPrompt?.SetText(text);
        }
    }
}
