/*
 * Display row for a scheduled report. Times of day here are int minutes, while ReportScheduleDto
 * holds them as double, so moving a value from there to here needs an explicit cast.
 * WeeklyDaysOfWeek holds days as ints, and Schedule and Format are text.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.CustomReports.Contracts;

public class ScheduledReportViewDto
{
    public Guid ScheduledReportId { get; set; }
    public string Recipient { get; set; } = null!;
    public string Name { get; set; } = null!;
    public Guid ReportId { get; set; }
    public int? DailyTimeOfDayInMinutes { get; set; }
    public List<int> WeeklyDaysOfWeek { get; set; } = null!;
    public int? WeeklyTimeOfDayInMinutes { get; set; }
    public int? MonthlyDayAbsolute { get; set; }
    public int? MonthlyTimeOfDayInMinutes { get; set; }
    public string Schedule { get; set; } = null!;
    public int? RecordCountGreaterThan { get; set; }
    public int UserGroupType { get; set; }
    public string UserGroupValue { get; set; } = null!;
    public string Format { get; set; } = null!;
}
