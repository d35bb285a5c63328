/*
 * Wraps the list of scheduled report rows; ScheduledReports is null until assigned.
 */
using System.Collections.Generic;

namespace GARMEVIO.CustomReports.Contracts;

public class ScheduledReportView
{
    public IList<ScheduledReportViewDto> ScheduledReports { get; set; } = null!;
}
