/*
 * Names the seven weekdays with implicit values, Sunday 0 through Saturday 6.
 */
namespace GARMEVIO.Billing.Contracts.Dtos
{
	public enum DayOfTheWeek
	{
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday
	}
}
