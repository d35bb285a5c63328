/*
 * Plain data shape for one inventory type's count and value, with both held as strings.
 */
namespace GARMEVIO.Count.Contracts
{
   public class InvntorySummary
    {
        public string InventoryType { get; set; }
        public string InventoryCount { get; set; }
        public string InventoryValue { get; set; }
    }
}
