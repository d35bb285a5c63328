/*
 * Two creation prompt kinds, document number or notes; DocumentNumber is default.
 */
namespace GARMEVIO.Mobile.Core.ViewModels
{
	public enum CreatePromptType
	{
		DocumentNumber,
		Notes
	}
}
