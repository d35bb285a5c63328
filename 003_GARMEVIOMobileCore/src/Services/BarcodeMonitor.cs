using System;
using TechnologySolutions.Rfid.AsciiProtocol;
using TechnologySolutions.Rfid.AsciiProtocol.Commands;

namespace GARMEVIO.Mobile.Core.Services
{
    public class BarcodeMonitor : IAsciiCommandResponder
    {
        private BarcodeCommand barcode;

        /// <summary>
        ///  Initializes a new instance of the BarcodeMonitor class.
        /// </summary>
        public BarcodeMonitor()
        {
            IsEnabled = true;

            barcode = new BarcodeCommand { UseAlert = TriState.Yes };
            barcode.BarcodeReceived += (sender, e) =>
            {
                // Lines are still parsed while disabled; only the event is held back, so switching
                // IsEnabled loses no protocol state.
                if (IsEnabled)
                {
                    OnBarcodeReceived(e);
                }
            };
        }

        /// <summary>
        /// Occurs when a Barcode is found by the reader.
        /// </summary>
        public event System.EventHandler<BarcodeEventArgs> BarcodeScanned;

        /// <summary>
        /// Gets or sets whether to handle Barcodes found by the hardware.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Processes asynchronous lines received from the hardware.
        /// </summary>
        /// <param name="line">The Barcode line received.</param>
        /// <param name="moreLinesAvailable">Set to true when an application should wait for additional lines before processing.</param>
        bool IAsciiCommandResponder.ProcessReceivedLine(IAsciiResponseLine line, bool moreLinesAvailable)
        {
            // Delegates to the inner command's responder, whose return value tells the caller
            // whether this responder consumed the line.
            return barcode.Responder.ProcessReceivedLine(line, moreLinesAvailable);
        }

        protected virtual void OnBarcodeReceived(BarcodeEventArgs e)
        {
            // Copying the delegate first means a subscriber detaching between the null check and
            // the call cannot cause a null reference.
            EventHandler<BarcodeEventArgs> handler = BarcodeScanned;
            handler?.Invoke(this, e);
        }
    }

}
