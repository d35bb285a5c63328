/*
 * Sort keys for counts; Category is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum CountSortOptions
	{
		Category,
		Description,
		ItemNumber
	}
}
