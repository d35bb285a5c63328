namespace GARMEVIO.Mobile.Core.DataModels;

/// <summary>
/// Entity kinds with explicit values 0 to 13, so each number stays fixed if members are reordered.
/// </summary>
public enum EntityType
{
	ItemNumber = 0,
	Description = 1,
	UniqueItem = 2,
	MaterialItem = 3,
	Tool = 4,
	QuantityItem = 5,
	Kit = 6,
	Employee = 7,
	Location = 8,
	Category = 9,
	Barcode = 10,
	Model = 11,
	Entity = 12,
	ToolType = 13
}
