/*
 * Pick item filter, either all items or only unpicked ones; All is the default.
 */
namespace GARMEVIO.Mobile.Core.DataModels
{
	public enum PickItemStatus
	{
		All,
		Unpicked
	}
}
