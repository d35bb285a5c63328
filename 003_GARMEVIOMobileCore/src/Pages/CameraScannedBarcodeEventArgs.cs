/*
 * Carries the scanned barcode string as event data for camera barcode scans.
 */
using System;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CameraScannedBarcodeEventArgs : EventArgs
    {
        public CameraScannedBarcodeEventArgs(string barcode)
        {
            Barcode = barcode;
        }

        public string Barcode { get; }
    }
}
