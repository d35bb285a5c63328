/*
 * Bundles the four lists that make up calendar information; each list property is null until
 * assigned.
 */
using System.Collections.Generic;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class CalendarInfoDto
	{
		public List<CalendarWorkDayDto> WorkDays { get; set; }
		public List<CalendarAppointmentDto> Appointments { get; set; }
		public List<CalendarHolidayDto> Holidays { get; set; }
		public List<CalendarNoteDto> Notes { get; set; }
	}
}
