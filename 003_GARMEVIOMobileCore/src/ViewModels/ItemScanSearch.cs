using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The item search behind the scan boxes of the move, transfer and express pages: the same
    /// barcode suggestions the hardware scanner listener uses, as scanned item models.
    /// </summary>
    internal static class ItemScanSearch
    {
        /// <summary>
        /// Only the first page of 25 suggestions is requested. A camera scan that matches exactly
        /// one unique item is tracked.
        /// </summary>
        public static async Task<List<ScannedItemModel>> GetScannedItems(SearchService searchService, TrackingService trackingService, List<string> codes, bool fromCamera)
        {
            var result = new List<ScannedItemModel>();
            if (!codes.Any())
                return result;

            var searchResult = await searchService.GetBarcodeRfidSuggestions(codes, 1, 25);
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

            if (fromCamera && result.Count == 1)
            {
                var type = result[0].ItemTypeName;
                if (!string.IsNullOrWhiteSpace(type) && type.ToItemType() == ItemType.UniqueItem)
                {
                    await trackingService.TrackItemCameraScan(result[0].Id);
                }
            }

            return result;
        }
    }
}
