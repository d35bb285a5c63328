/*
 * Report template definition: id, group and name, its columns, filters, sort columns and groupings
 * in the same types CustomReportDto uses, and optional permissions holding a feature key.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.CustomReports.Contracts;

public class ReportTemplateDto
{
    public Guid Id { get; set; }
    public string Group { get; set; } = null!;
    public string Name { get; set; } = null!;
    public List<ColumnDto>? Columns { get; set; }
    public List<FilterDto>? Filters { get; set; }
    public List<OrderByColumn>? OrderByColumns { get; set; }
    public List<ColumnDto>? Groupings { get; set; }
    public ReportPermissionsDto? Permissions { get; set; }
}
