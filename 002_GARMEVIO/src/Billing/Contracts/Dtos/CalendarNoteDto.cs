/*
 * Pairs a date with a text description as one calendar note.
 */
using System;

namespace GARMEVIO.Billing.Contracts.Dtos
{
	public class CalendarNoteDto
	{
		public DateTime Date { get; set; }
		public string Description { get; set; }
	}
}
