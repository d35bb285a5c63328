/*
 * Kinds of cell on an item detail page; none has an explicit value, so numbers follow declaration
 * order, from Manufacturer as 0 to ReplacementCost as 25.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum ItemDetailCellType
	{
		Manufacturer,
		Model,
		Category,
		Tracking,
		Class,
		ItemNo,
		Barcode,
		Rfid,
		Serial,
		Bin,
		Owner,
		Manager,
		Department,
		Kit,
		Description,
		Status,
		MeterLevel,
		Retired,
		AssignedTo,
		ReturnDate,
		PersonalIssue,
		ModifiedBy,
		VerifiedDate,
		ManufacturerUpc,
		ResponsibleParty,
		ReplacementCost
	}
}
