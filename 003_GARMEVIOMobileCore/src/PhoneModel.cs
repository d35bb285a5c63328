/*
 * Phone model classes; iPhone4 is the zero member and so the default.
 */
namespace GARMEVIO.Mobile.Core
{
	public enum PhoneModel
	{
		iPhone4,
		iPhone5,
		iPhone6,
		iPhone6Plus,
		Android,
		AndroidLowRes,
		Standard
	}
}
