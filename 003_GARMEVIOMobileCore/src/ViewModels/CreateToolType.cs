/*
 * Tool creation fields; Category is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum CreateToolType
	{
		Category,
		Description,
		Manufacturer,
		Model
	}
}
