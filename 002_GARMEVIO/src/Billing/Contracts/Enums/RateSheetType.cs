/*
 * Holds two enums whose members take the values 0 and 1.
 */
namespace GARMEVIO.Billing.Contracts.Enums
{
	public enum RateSheetType
	{
		ToolsEquipment,
		MaterialsConsumables
	}

	public enum RateSheetEntryType
	{
		JobCost = 0,
		Billing = 1
	}
}
