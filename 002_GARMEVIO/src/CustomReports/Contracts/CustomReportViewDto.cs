/*
 * Read model for a custom report. It has the CustomReportDto fields except ScheduledReportId, plus
 * audit fields. A second set of columns, filters and sort columns prefixed Template lets the
 * report's own selections and its template's travel side by side.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARMEVIO.CustomReports.Contracts;

public class CustomReportViewDto
{
    public Guid Id { get; set; }
    public Guid TemplateId { get; set; }
    public string OrgId { get; set; } = null!;
    public Guid? FolderId { get; set; }
    public string? Folder { get; set; }
    public string Name { get; set; } = null!;
    public string? Description { get; set; }
    public bool IsPrivate { get; set; }
    public string LayoutTemplate { get; set; } = null!;
    /// <summary>
    /// The template lists have no Groupings counterpart; only the report's own Groupings are
    /// carried.
    /// </summary>
    public List<ColumnDto>? TemplateColumns { get; set; }
    public List<FilterDto>? TemplateFilters { get; set; }
    public List<OrderByColumn>? TemplateOrderByColumns { get; set; }
    public List<ColumnDto>? Columns { get; set; }
    public List<FilterDto>? Filters { get; set; }
    public List<OrderByColumn>? OrderByColumns { get; set; }
    public List<ColumnDto>? Groupings { get; set; }
    public GroupOptions GroupOptions { get; set; } = null!;
    public Guid CreatedById { get; set; }
    public string CreatedBy { get; set; } = null!;
    public DateTimeOffset CreatedOn { get; set; }
    public Guid ModifiedById { get; set; }
    public string ModifiedBy { get; set; } = null!;
    public DateTimeOffset ModifiedOn { get; set; }
}
