/*
 * Carries one scanned barcode and an optional item type, which ItemScannerListener uses to narrow
 * its search.
 */
using System;

namespace GARMEVIO.Mobile.Core.Scanner
{
    public class ScannedBarcodeEventArgs : EventArgs
    {
        public ScannedBarcodeEventArgs(string barcode, string itemType = null)
        {
            Barcode = barcode;
            ItemType = itemType;
        }

        public string Barcode { get; }
        public string ItemType { get; }
    }
}
