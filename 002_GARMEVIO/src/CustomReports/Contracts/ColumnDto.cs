/*
 * Report column: name, an Include flag, a filter type, and for custom fields the definition id;
 * ObjectName is optional.
 */
using System;
using Newtonsoft.Json;

namespace GARMEVIO.CustomReports.Contracts;

public class ColumnDto
{
    public string Name { get; set; } = null!;
    public bool Include { get; set; }
    public FilterType FilterType { get; set; }
    public Guid? CustomFieldDefinitionId { get; set; }
    public string? ObjectName { get; set; }
}
