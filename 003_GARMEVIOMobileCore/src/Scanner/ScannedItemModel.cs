/*
 * Holds one search hit for ItemsScannedEventArgs; ItemScannerListener fills it from barcode or
 * RFID suggestions, ModelItemScannerListener from model search results.
 */
using System;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Item model used in the ItemsScannedEventArgs when barcode/rfid scan returns results.
    /// </summary>
    public class ScannedItemModel
    {
        public Guid Id { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }

        public string ItemTypeName { get; set; }

        /// <summary>
        /// Neither listener sets Status, Model, KitNumber, AssetID, AssignmentIsStockpoint or
        /// MeterLevel, so their items carry null or false here.
        /// </summary>
        public string Status { get; set; }
        public string Model { get; set; }
        public string KitNumber { get; set; }
        public string Number { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        public string CategoryName { get; set; }
        public string Image { get; set; }
        public string AssetID { get; set; }

        public bool IsTransferable { get; set; }
        public string AssignedToName { get; set; }

        public bool AssignmentIsStockpoint { get; set; }

        public string MeterLevel { get; set; }

        /// <summary>
        /// ModelId, ItemId and QuantityRequested are filled only for model results; item
        /// suggestions leave them null.
        /// </summary>
        public Guid? ModelId { get; set; }
        public Guid? ItemId { get; set; }
        public int? QuantityRequested { get; set; }
    }
}
