/*
 * Ties a DayOfTheWeek value to start and end times and a work-day flag.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class CalendarWorkDayDto
	{
		public DayOfTheWeek DayOfWeek { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public bool IsWorkDay { get; set; }
	}
}
