/*
 * A named holiday starting at StartTime, with an optional day count.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class CalendarHolidayDto
	{
		public string Name { get; set; }
		public DateTime StartTime { get; set; }
		public int? NumberOfDays { get; set; }
	}
}
