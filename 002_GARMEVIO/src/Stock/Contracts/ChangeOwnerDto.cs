using System;

namespace GARMEVIO.Stock.Contracts
{
	/// <summary>
	/// Moves Quantity units of the keyed inventory to NewOwnerId.
	/// </summary>
	public class ChangeOwnerDto
	{
		public InventoryKey From { get; set; }
		public Guid NewOwnerId { get; set; }
		public int Quantity { get; set; }
		public DateTime? CreatedOn { get; set; }
		// Hint: holds value of GARMEVIO.Entities.Contracts.ItemType (ex. "Equipment", "Disposable", "Bulk Item", "Returnable")
		public string ItemType { get; set; }
	}
}
