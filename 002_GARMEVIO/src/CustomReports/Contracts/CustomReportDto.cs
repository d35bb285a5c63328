/*
 * Saved custom report: identity, owning org and optional folder, privacy flag and layout template.
 * It also holds the chosen columns, filters, sort columns, groupings and group options, plus an
 * optional scheduled report id.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARMEVIO.CustomReports.Contracts;

public class CustomReportDto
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
    public List<ColumnDto>? Columns { get; set; }
    public List<FilterDto>? Filters { get; set; }
    public List<OrderByColumn>? OrderByColumns { get; set; }
    public List<ColumnDto>? Groupings { get; set; }
    /// <summary>
    /// GroupOptions is declared non-nullable but starts as null through null!, so reading it before
    /// assignment or deserialization yields null.
    /// </summary>
    public GroupOptions GroupOptions { get; set; } = null!;
    public Guid? ScheduledReportId { get; set; }
}
