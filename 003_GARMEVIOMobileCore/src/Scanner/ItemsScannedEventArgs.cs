using System;
using System.Collections.Generic;
using System.Linq;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Event args used for passing parameters for when a collection of items are scanned
    /// </summary>
    public class ItemsScannedEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps the sequences as given without copying them. ScanType defaults to Barcode when not
        /// passed.
        /// </summary>
        public ItemsScannedEventArgs(IEnumerable<string> codes, IEnumerable<ScannedItemModel> items, ScanType scanType = ScanType.Barcode)
        {
            Codes = codes;
            Items = items;
            ScanType = scanType;
        }
        /// <summary>
        /// The collection of barcodes that were scanned
        /// </summary>
        public IEnumerable<string> Codes { get; }
        /// <summary>
        /// The collection of items that were found in the database from searching the barcodes/rfids
        /// </summary>
        public IEnumerable<ScannedItemModel> Items { get; }
        /// <summary>
        /// Stores whether this was scanned via Barcode or RFID
        /// </summary>
        public ScanType ScanType { get; set; }
    }
}
