/*
 * Fetches stock quantities for a batch of inventory-key hashes with one POST, sending no query
 * parameters and returning the response body as received.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class StockService : BaseService
    {
        public async Task<List<StockViewQuantityResponseDto>> GetStockViewQuantities(List<string> inventoryKeyHashes)
        {
            var request = new StockViewQuantityRequestDto { InventoryKeyHashes = inventoryKeyHashes };
            var response = await PostHttp<List<StockViewQuantityResponseDto>>("stock/getQuantitiesByHashes", null, request);

            return response.Response;
        }
    }
}
