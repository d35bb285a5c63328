/*
 * Holds one calendar appointment's name, start, end, note and three independent flags; nothing
 * checks that EndTime follows StartTime.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class CalendarAppointmentDto
	{
		public string Name { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public string Note { get; set; }
		public bool IsAllDayEvent { get; set; }
		public bool IsWorkingDay { get; set; }
		public bool IsPaused { get; set; }
	}
}
