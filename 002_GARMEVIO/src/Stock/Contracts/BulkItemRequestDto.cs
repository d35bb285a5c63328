/*
 * Carries an item id with the number, barcode and note for a bulk item.
 */
using System;

namespace GARMEVIO.Stock.Contracts
{
	public class BulkItemRequestDto
	{
		public Guid ItemId { get; set; }
		public string BulkItemNumber { get; set; }
		public string BulkItemBarcode { get; set; }
		public string BulkItemNote { get; set; }
	}
}
