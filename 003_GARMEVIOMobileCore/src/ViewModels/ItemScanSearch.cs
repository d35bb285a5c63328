using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Model;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The item search behind the scan boxes of the move, transfer, express, pick, service request,
    /// usage log and search home pages: the same barcode suggestions the hardware scanner listener
    /// uses, as scanned item models.
    /// </summary>
    internal static class ItemScanSearch
    {
        /// <summary>
        /// Only the first page of 25 suggestions is requested. A camera scan that matches exactly
        /// one unique item is tracked.
        /// </summary>
        public static async Task<List<ScannedItemModel>> GetScannedItems(SearchService searchService, TrackingService trackingService, List<string> codes, bool fromCamera)
        {
            if (!codes.Any())
                return new List<ScannedItemModel>();

            var result = ToScannedItems(await searchService.GetBarcodeRfidSuggestions(codes, 1, 25));

            if (IsCameraScanOfOneUniqueItem(result, fromCamera))
            {
                await trackingService.TrackItemCameraScan(result[0].Id);
            }

            return result;
        }

        /// <summary>
        /// The scan lookup of the forms that take scanned items (pick, service request, usage log):
        /// the view model is busy during the search, and a camera scan that matches exactly one
        /// unique item is tracked.
        /// </summary>
        public static async Task<List<ScannedItemModel>> GetScannedItems(BaseViewModel viewModel, SearchService searchService, List<string> codes, Guid? countTicketId, bool fromCamera, string itemType)
        {
            var result = await Search(viewModel, searchService, codes, countTicketId, itemType);

            if (IsCameraScanOfOneUniqueItem(result, fromCamera))
            {
                await Resolver.Resolve<TrackingService>().TrackItemCameraScan(result[0].Id);
            }

            return result;
        }

        /// <summary>
        /// One choice per scanned item, quantity 1, typed by its item type name (a suggestion's
        /// Type may read "Tool", which ItemTypeName turns into "UniqueItem").
        /// </summary>
        public static List<TransferItemChoice> ToTransferItemChoices(IEnumerable<ScannedItemModel> items)
        {
            return items.Select(x => new TransferItemChoice { ItemId = x.Id, ItemType = x.ItemTypeName.ToItemType(), Quantity = 1, AssetID = x.AssetID, Model = x.ModelName }).ToList();
        }

        /// <summary>
        /// The forms for one item (service request, usage log) take the last item chosen: its tool,
        /// whose card becomes the only one in the list. Null, with the list left as it was, when
        /// nothing was chosen or the tool is not found.
        /// </summary>
        public static async Task<ToolModel> ShowLastChosenItem(ToolService toolService, List<TransferItemChoice> items, ICollection<CardViewCellModel> cards)
        {
            var choice = items?.LastOrDefault();
            if (choice == null)
                return null;

            var tool = await toolService.GetToolById(choice.ItemId, choice.ItemType);
            if (tool == null)
                return null;

            cards.Clear();
            cards.Add(new CardViewCellModel
            {
                Id = tool.Id,
                Title = tool.ModelDescription,
                Detail = tool.ToolDescription,
                LeftText = tool.Number,
                ImageUrl = tool.Image,
                Type = choice.ItemType
            });
            return tool;
        }

        /// <summary>
        /// The first page of 25 suggestions for the codes, as scanned item models; the view model
        /// is busy while the server is asked.
        /// </summary>
        public static async Task<List<ScannedItemModel>> Search(BaseViewModel viewModel, SearchService searchService, List<string> codes, Guid? countTicketId = null, string itemType = null)
        {
            viewModel.IsBusy = true;
            var searchResult = await searchService.GetBarcodeRfidSuggestions(codes, 1, 25, countTicketId, itemType);
            viewModel.IsBusy = false;

            return ToScannedItems(searchResult);
        }

        /// <summary>
        /// One scanned item model per suggestion; none when the search returned null.
        /// </summary>
        private static List<ScannedItemModel> ToScannedItems(PagedResultSet<SuggestionModel> searchResult)
        {
            var result = new List<ScannedItemModel>();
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
            return result;
        }

        /// <summary>
        /// A camera scan that found exactly one item whose item type name is a unique item.
        /// </summary>
        private static bool IsCameraScanOfOneUniqueItem(List<ScannedItemModel> result, bool fromCamera)
        {
            return fromCamera && result.Count == 1 && !string.IsNullOrWhiteSpace(result[0].ItemTypeName) && result[0].ItemTypeName.ToItemType() == ItemType.UniqueItem;
        }
    }
}
