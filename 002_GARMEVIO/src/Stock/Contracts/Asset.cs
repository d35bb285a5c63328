/*
 * Pairs an InventoryKey with its AssetInfo in one settable holder.
 */
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Stock.Contracts
{
	public class Asset
	{
		public InventoryKey Key { get; set; }
		public AssetInfo Info { get; set; }
	}
}
