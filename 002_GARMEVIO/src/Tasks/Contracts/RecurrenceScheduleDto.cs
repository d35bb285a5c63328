/*
 * Describes how a task recurs and links to TasksDto through TaskId. Every pattern and range
 * property is nullable, so any part of a schedule can be left unset. RangeEndDate, RangeLimit and
 * RangeMaxOccurrences are independent values, and nothing here enforces any combination of them.
 */
using System;
using GARMEVIO.Entities.Contracts;

namespace GARMEVIO.Tasks.Contracts
{
    public class RecurrenceScheduleDto
    {
        public Guid RecurrenceScheduleId { get; set; }
        public string OrgId { get; set; }
        public Guid TaskId { get; set; }
        public int? OccurrenceDurationMinutes { get; set; }
        public DateTime? OccurrenceStartTime { get; set; }
        public int? PatternDayOfMonth { get; set; }
        public byte? PatternDaysOfWeek { get; set; }
        public byte? PatternFrequency { get; set; }
        public int? PatternInterval { get; set; }
        public int? PatternMonthOfYear { get; set; }
        public byte? PatternOccurrenceOfDayInMonth { get; set; }
        public byte? PatternType { get; set; }
        public DateTime? RangeEndDate { get; set; }
        public byte? RangeLimit { get; set; }
        public int? RangeMaxOccurrences { get; set; }
        public DateTime? RangeStartDate { get; set; }
    }
}
