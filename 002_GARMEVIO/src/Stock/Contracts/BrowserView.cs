/*
 * Holds one row of inventory browser results as a flat set of settable properties with camel-case
 * names, no behaviour and no constructor. Many related values appear twice, as an id and as
 * display text, such as owner and ownerId, manufacturer and manufacturerId, or uom and uomId;
 * nothing here keeps these pairs consistent. Ids that may be absent are nullable Guids, while
 * others such as ownerId, masterId and managerId are plain Guids that cannot hold null.
 */
using System;
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Stock.Contracts
{
	public class BrowserView
	{
		public Guid assignedToId { get; set; }
		public Guid itemId { get; set; }
		public bool personalIssue { get; set; }
		public Guid? itemStatusId { get; set; }
		public Guid? kitId { get; set; }
		public Guid ownerId { get; set; }
		public Guid masterId { get; set; }
		public bool statusNoTransfer { get; set; }
		public string model { get; set; }
		public string itemType { get; set; }
		public string itemSubType { get; set; }
		public string itemStatus { get; set; }
		public string description { get; set; }
		public string itemNumber { get; set; }
		public string meterLevel { get; set; }
		public string assignedTo { get; set; }
		public Guid? lostFoundId { get; set; }
		public string statusCodeNumber { get; set; }
		public int quantity { get; set; }
		public string owner { get; set; }
		public string supervisor { get; set; }
		public Guid? supervisorEntityId { get; set; }
		public string manager { get; set; }
		/// <summary>
		/// managerId is a plain Guid, while the supervisorEntityId beside supervisor is nullable,
		/// so only the supervisor link can be null.
		/// </summary>
		public Guid managerId { get; set; }
		public string kitNumber { get; set; }
		public bool deleted { get; set; }
		public Guid? lostAtId { get; set; }
		public Guid descriptionId { get; set; }
		public string organizationId { get; set; }
		public string assetHash { get; set; }
		public string manufacturer { get; set; }
		public Guid? manufacturerId { get; set; }
		public string barcode { get; set; }
		public string category { get; set; }
		public Guid masterCategoryId { get; set; }
		public string rfid { get; set; }
		public Guid? lastTransferLineId { get; set; }
		public Guid? lastCountAdjustmentId { get; set; }
		public string masterNumber { get; set; }
		public bool enclosure { get; set; }
		public bool assignmentIsStockpoint { get; set; }
		public Guid? meterUomId { get; set; }
		public string serialNumber { get; set; }
		/// <summary>
		/// itemTypeId is a byte, the same width as AssetInfo.ItemTypeId, while itemType above
		/// carries text.
		/// </summary>
		public byte itemTypeId { get; set; }
		public string upc { get; set; }
		public Guid? uomId { get; set; }
		public string uom { get; set; }
		public char entitytype { get; set; }
		public Guid? classId { get; set; }
		public Guid? departmentId { get; set; }
		public string className { get; set; }
		public string department { get; set; }
		public string assetId { get; set; }
		public int? ageDays { get; set; }
		public decimal? replacementCost { get; set; }
		public string createdBy { get; set; }
		public DateTime? createdOn { get; set; }
		// Optional, may or may not be requested
		public int? modelYear { get; set; }
	}
}
