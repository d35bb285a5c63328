/*
 * Two menu kinds with explicit values 7 and 8; default(MenuType) is 0, which matches neither
 * member.
 */
namespace GARMEVIO.Mobile.Core.DataModels;

public enum MenuType
{
	Field = 7,
	Warehouse = 8
}
