/*
 * Sort entry: column name, sort order as free text, and a custom field definition id for custom
 * columns.
 */
using System;

namespace GARMEVIO.CustomReports.Contracts;

public class OrderByColumn
{
    public string Name { get; set; } = null!;
    public string SortOrder { get; set; } = null!;
    public Guid? CustomFieldDefinitionId { get; set; }
}
