/*
 * Options for running a report: add-counts and preview flags, an optional MaxRows, and the output
 * serialization type.
 */
namespace GARMEVIO.CustomReports.Contracts;

public class ExecutionSettings
{
    public bool AddCounts { get; set; }
    public bool IsPreview { get; set; }
    public int? MaxRows { get; set; }
    public SerializationType SerializationType { get; set; }
}
