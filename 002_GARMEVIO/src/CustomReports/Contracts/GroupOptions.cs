/*
 * Three independent flags for grouped output, Details, Subtotals and GrandTotal; all default to
 * false.
 */
namespace GARMEVIO.CustomReports.Contracts;

public class GroupOptions
{
    public bool Details { get; set; }
    public bool Subtotals { get; set; }
    public bool GrandTotal { get; set; }
}
