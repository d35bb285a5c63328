/*
 * Stored schedule for one report: org, optional user, a cron expression with its time zone id, and
 * an optional record-count threshold. It also holds who started it and from when, user group data
 * as a string, and the output Format; CrontabEntryId may be null.
 */
using System;

namespace GARMEVIO.CustomReports.Contracts;

public class ScheduledReportDto
{
    public string OrgId { get; set; } = null!;
    public Guid? UserId { get; set; }
    public Guid ScheduledReportId { get; set; }
    public Guid ReportId { get; set; }
    public Guid? CrontabEntryId { get; set; }
    public string TimezoneId { get; set; } = null!;
    public string CronExpression { get; set; } = null!;
    public int? RecordCountGreaterThan { get; set; }
    public Guid StartedById { get; set; }
    public DateTimeOffset StartOn { get; set; }
    public string UserGroupData { get; set; } = null!;
    public Format Format { get; set; }
}
