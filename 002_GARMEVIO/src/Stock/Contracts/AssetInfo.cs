/*
 * Holds asset and item type plus tracking flags; ItemType and the byte ItemTypeId are set
 * independently.
 */
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Stock.Contracts
{
	public class AssetInfo
	{
		public AssetType AssetType { get; set; }
		public ItemType ItemType { get; set; }

		public bool IsQuantityTracked { get; set; }
		public bool IsUniquelyTracked { get; set; }
		public byte ItemTypeId { get; set; }
	}
}
