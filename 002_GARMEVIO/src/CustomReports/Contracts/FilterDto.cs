/*
 * One report filter: a label, the column it applies to, a comparison operator and its value as a
 * string, with a FilterValueType alongside.
 */
using Newtonsoft.Json;

namespace GARMEVIO.CustomReports.Contracts;

public class FilterDto
{
    public string Label { get; set; } = null!;
    public ColumnDto Column { get; set; } = null!;
    public Operator Operator { get; set; }
    public string Value { get; set; } = null!;
    public FilterValueType FilterValueType { get; set; }
}
