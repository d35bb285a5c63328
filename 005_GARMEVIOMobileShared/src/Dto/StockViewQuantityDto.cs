/*
 * Requests quantities for a list of inventory key hashes and returns one quantity per hash.
 */
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class StockViewQuantityRequestDto
    {
        public List<string> InventoryKeyHashes { get; set; }
    }

    public class StockViewQuantityResponseDto
    {
        public string InvKeyHash { get; set; }
        public int Quantity { get; set; }
    }
}
