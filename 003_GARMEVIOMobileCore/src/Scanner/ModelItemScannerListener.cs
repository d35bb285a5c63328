/*
 * Looks up item models rather than single items for each scan. As in ItemScannerListener, scans
 * from the base ScannerListener go to GetItems on a background task, and the result count picks
 * NoResults, SingleItemScanned or ItemsScanned. The search uses only the first code of a scan.
 * ToScannedItemModel converts each model found, turning its one-letter item type into a type name.
 * A single unique result is recorded through the tracking service. RaiseSingleScan stays at its
 * default of false, so single results reach ItemsScanned unless the caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Listens for barcoded and RFID scanned items, fetches a suggeted list of items based on the barcode scanned then raises an event with the results.
    /// </summary>
    public class ModelItemScannerListener : ScannerListener
    {
        /// <summary>
        /// A single item model was found
        /// </summary>
        public event EventHandler<ItemsScannedEventArgs> SingleItemScanned;
        /// <summary>
        /// Only hit when there are multiple results returned from the server
        /// </summary>
        public event EventHandler<ItemsScannedEventArgs> ItemsScanned;

        /// <summary>
        /// The base constructor runs with its defaults: barcodes and RFIDs are both listened for,
        /// and scanning waits until Start, StartBarcode or StartRfid is called.
        /// </summary>
        public ModelItemScannerListener(bool removeSpecialCharacters = false, bool removeLeadingZeros = false, bool enableAccessToWHTXScanFeature = false)
        {
        }

        protected override void ProcessBarcode(object sender, ScannedBarcodeEventArgs e)
        {
            List<string> barcodes = new List<string>() { e.Barcode };

            // Runs off the calling thread, so events raised from here arrive on a thread-pool
            // thread.
            Task.Run(async () =>
            {
                var result = await GetItems(barcodes, ScanSource.Barcode);
                RaiseItemsScannedEvent(sender, barcodes, result, ScanType.Barcode);
            });
        }

        protected override void ProcessRfids(object sender, ScannedRfIdsEventArgs e)
        {
            // Already free of blanks and duplicates; only its first entry is searched, but all
            // entries are reported as Codes.
            var rfids = new List<string>(e.Rfids);
 
            Task.Run(async () =>
            {
                var result = await GetItems(rfids, ScanSource.RfId);
                RaiseItemsScannedEvent(sender, rfids, result, ScanType.Rfid);
            });
        }

        private void RaiseItemsScannedEvent(object sender, IEnumerable<string> codes, List<ScannedItemModel> items, ScanType scanType)
        {
            if (items.Count == 0)
            {
                InvokeNoResults(sender, string.Join(", ", codes));
                return;
            }
            // RaiseSingleScan is false unless a caller sets it, so by default a single model still
            // goes to ItemsScanned.
            if (items.Count == 1 && RaiseSingleScan)
                SingleItemScanned?.Invoke(sender, new ItemsScannedEventArgs(codes, items, scanType));
            else
                ItemsScanned?.Invoke(sender, new ItemsScannedEventArgs(codes, items, scanType));
        }

        private async Task<List<ScannedItemModel>> GetItems(List<string> codes, ScanSource scanSource)
        {
            List<ScannedItemModel> result = new List<ScannedItemModel>();
            if (!codes.Any())
                return result;

            using (new LoadingIndicator())
            {
                // Only the first code is searched, so RFID tags "A" and "B" search for "A" alone;
                // the boolean argument is true on every call.
                var searchResult = await _searchService.SearchModels(codes.FirstOrDefault(), true);

                if (searchResult != null)
                {
                    // Each returned model becomes one ScannedItemModel, in the order the search
                    // returned them.
                    foreach (var searchItem in searchResult)
                        result.Add(ToScannedItemModel(searchItem));
                }
            }

            // Same rule as ItemScannerListener: a single result whose Type maps to UniqueItem is
            // tracked, and the Id used here is the model's Id.
            if (result.Count == 1)
            {
                var itemId = result[0].Id;
                var type = result[0].Type;

                if (!string.IsNullOrWhiteSpace(type) && type.ToItemType() == ItemType.UniqueItem)
                {
                    if (scanSource == ScanSource.Barcode)
                        await _trackingService.TrackItemBarcodeScan(itemId);

                    if (scanSource == ScanSource.RfId)
                        await _trackingService.TrackItemRfIdScan(itemId);
                }
            }

            return result;
        }

        private ScannedItemModel ToScannedItemModel(ModelItemModel modelItem)
        {
            //Convert ItemType single character to full name (enum)
            Func<char, string> itemTypeNameFunc = c =>
            {
                // Letters other than uppercase T, Q, M or K give "Unknown".
                switch (c)
                {
                    case 'T':
                        return "UniqueItem";
                    case 'Q':
                        return "QuantityItem";
                    case 'M':
                        return "MaterialItem";
                    case 'K':
                        return "Kit";
                    default:
                        return "Unknown";
                }
            };

            //Convert the ApiModel.ItemType enum to the shared Core.ItemType enum (These enums are the same except for the model one.
            Func<string, string> itemTypeFunc = s =>
            {
                switch (s)
                {
                    case "Tool":
                        return "UniqueItem";
                    case "QuantityTool":
                        return "QuantityItem";
                    case "Material":
                        return "MaterialItem";
                    case "Kit":
                        return "Kit";
                    // Names other than the four listed pass through unchanged.
                    default:
                        return s;
                }
            };

            // Id and ModelId both take modelItem.Id, and Image is null when ImageUrl is null. For
            // ItemType 'T', Type becomes "UniqueItem", and itemTypeFunc returns that string
            // through its default case, so ItemTypeName is also "UniqueItem"; 'X' gives "Unknown"
            // for both. QuantityRequested starts at 1.
            var item = new ScannedItemModel()
            {
                Id = modelItem.Id,
                ItemId = modelItem.ItemId,
                Image = modelItem.ImageUrl?.AbsoluteUri,
                Type = itemTypeNameFunc(modelItem.ItemType),
                // Use same conversion function here because ModelItems use the server enum wheresas the ScannedItems use the shared enum.
                ItemTypeName = itemTypeFunc(itemTypeNameFunc(modelItem.ItemType)),
                CategoryName = modelItem.Category,
                Description = modelItem.Description,
                ManufacturerName = modelItem.Manufacturer,
                ModelName = modelItem.Model,
                ModelId = modelItem.Id,
                Number = modelItem.Number,
                QuantityRequested = 1,
            };

            return item;
        }

        private enum ScanSource
        {
            Barcode,
            RfId
        }
    }
}
