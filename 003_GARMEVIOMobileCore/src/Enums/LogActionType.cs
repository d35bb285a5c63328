/*
 * Kinds of action passed to ILogService.LogAction; None is zero and so the default.
 */
namespace GARMEVIO.Mobile.Core.Enums
{
	public enum LogActionType
	{
		None,
		Open,
		Close,
		Button,
		TabChanged,
		ItemSelect,
		Clicked,
		DbError,
		ExceptionError
	}
}
