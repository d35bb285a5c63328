/*
 * Turns device scans into item lookups. The base ScannerListener sends each barcode or RFID batch
 * to ProcessBarcode or ProcessRfids, which pass the codes to GetItems on a background task.
 * GetItems asks the search service for suggestions and turns each one into a ScannedItemModel. The
 * search is narrowed by the current count ticket and, for barcodes, by the item type carried on
 * the scan. When exactly one unique item comes back, the scan is also recorded through the
 * tracking service. RaiseItemsScannedEvent then picks NoResults, SingleItemScanned or ItemsScanned
 * by result count, on a thread-pool thread rather than the caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Listens for barcoded and RFID scanned items, fetches a suggeted list of items based on the barcode scanned then raises an event with the results.
    /// </summary>
    public class ItemScannerListener : ScannerListener
    {
        /// <summary>
        /// Read at each search rather than fixed at construction, so setting CountTicketId later
        /// changes the scope of later scans only; null searches without a ticket.
        /// </summary>
        private Guid? _countTicketId;
        private readonly string _itemType;

        /// <summary>
        /// The count ticket the suggestions are narrowed to; a page that creates its ticket sets it once the ticket is made.
        /// </summary>
        public Guid? CountTicketId { get => _countTicketId; set => _countTicketId = value; }

        /// <summary>
        /// Only listenForRfids is forwarded to the base, so barcodes are listened for through the
        /// base's default of true.
        /// </summary>
        public ItemScannerListener(Guid? countTicketId = null, bool onlyTransferrable = false, bool allowSerialTransfer = false, bool listenForRfids = true, string itemType = null) : base(listenForRfids: listenForRfids)
        {
            _countTicketId = countTicketId;
            _itemType = itemType;
            // A single match is raised as SingleItemScanned unless the page turns this off.
            RaiseSingleScan = true;
        }

        /// <summary>
        /// A single item was found
        /// </summary>
        public event EventHandler<ItemsScannedEventArgs> SingleItemScanned;
        /// <summary>
        /// Only hit when there are multiple results returned from the server
        /// </summary>
        public event EventHandler<ItemsScannedEventArgs> ItemsScanned;

        protected override void ProcessBarcode(object sender, ScannedBarcodeEventArgs e)
        {
            // The single barcode is wrapped in a list so barcode and RFID scans share GetItems and
            // the event args shape.
            List<string> barcodes = new List<string>() { e.Barcode };

            // Comes with the scan and narrows the suggestion search; it may be null.
            string itemType = e.ItemType;

            // ProcessBarcode returns at once and the search and event run on a thread-pool thread,
            // so two quick scans can raise their events in either order.
            Task.Run(async () =>
            {
                var result = await GetItems(barcodes, ScanSource.Barcode, itemType);
                RaiseItemsScannedEvent(sender, barcodes, result, ScanType.Barcode);
            });
        }

        protected override void ProcessRfids(object sender, ScannedRfIdsEventArgs e)
        {
            // Copy of e.Rfids, which ScannedRfIdsEventArgs has already stripped of blanks and
            // duplicates; it is empty if every tag was blank.
            var rfids = new List<string>(e.Rfids);

            Task.Run(async () =>
            {
                // RFID lookups pass no item type.
                var result = await GetItems(rfids, ScanSource.RfId, null);
                RaiseItemsScannedEvent(sender, rfids, result, ScanType.Rfid);
            });
        }

        private void RaiseItemsScannedEvent(object sender, IEnumerable<string> codes, List<ScannedItemModel> items, ScanType scanType)
        {
            // Raised when the search returned nothing, returned null or was given no codes; the
            // codes are joined with ", ", so tags "A" and "B" give "A, B".
            if (items.Count == 0)
            {
                InvokeNoResults(sender, string.Join(", ", codes));
                return;
            }
            // RaiseSingleScan is set true in the constructor, so one result goes to
            // SingleItemScanned; if a page clears it, one result goes to ItemsScanned as several
            // do.
            if (items.Count == 1 && RaiseSingleScan)
                SingleItemScanned?.Invoke(sender, new ItemsScannedEventArgs(codes, items, scanType));
            else
                ItemsScanned?.Invoke(sender, new ItemsScannedEventArgs(codes, items, scanType));
        }

        private async Task<List<ScannedItemModel>> GetItems(List<string> codes, ScanSource scanSource, string itemType = null)
        {
            List<ScannedItemModel> result = new List<ScannedItemModel>();
            // An empty code list skips the search entirely, and the caller then raises NoResults
            // with an empty string.
            if (!codes.Any())
                return result;

            // The loading indicator covers only the search; it is disposed before any tracking
            // call.
            using (new LoadingIndicator())
            {
                var searchResult = await _searchService.GetBarcodeRfidSuggestions(codes, 1, 25, _countTicketId,itemType);

                // A null search result leaves the list empty, which surfaces as NoResults.
                if (searchResult != null)
                {
                    foreach (var suggestion in searchResult.Results)
                        result.Add(new ScannedItemModel
                        {
                            Id = suggestion.Id,
                            Description = suggestion.Value,
                            Type = suggestion.Type,
                            ItemTypeName = suggestion.ItemTypeName,
                            Number = suggestion.Number,
                            ManufacturerName = suggestion.ManufacturerName,
                            ModelName = suggestion.ModelName,
                            CategoryName = suggestion.CategoryName,
                            Image = suggestion.Image,
                            IsTransferable = suggestion.IsTransferable,
                            AssignedToName = suggestion.AssignedToName
                        });
                }
            }

            // Tracking happens only when exactly one suggestion came back and its Type maps to
            // UniqueItem; two or more results, or other item types, are not tracked.
            if (result.Count == 1)
            {
                var itemId = result[0].Id;
                var type = result[0].Type;

                if (!string.IsNullOrWhiteSpace(type) && type.ToItemType() == ItemType.UniqueItem)
                {
                    // The scan source picks the tracking call; at most one of the two checks
                    // matches, since the enum has just these two values.
                    if (scanSource == ScanSource.Barcode)
                        await _trackingService.TrackItemBarcodeScan(itemId);

                    if (scanSource == ScanSource.RfId)
                        await _trackingService.TrackItemRfIdScan(itemId);
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the tracking call in GetItems; the public ScanType is what goes into the event
        /// args.
        /// </summary>
        private enum ScanSource
        {
            Barcode,
            RfId
        }
    }
}
