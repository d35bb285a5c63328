/*
 * Font size steps whose explicit values run from 12 to 19, so casting a member to int yields its
 * number directly.
 */
namespace GARMEVIO.Mobile.Core
{
	public enum AppFontSize
	{
		VerySmall = 12,
		Smaller = 14,
		Small = 15,
		Normal = 17,
		Large = 19
	}
}
