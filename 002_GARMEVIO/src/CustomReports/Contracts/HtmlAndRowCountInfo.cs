/*
 * Rendered report output: the HTML text and a row count, each set separately.
 */
namespace GARMEVIO.CustomReports.Contracts;

public class HtmlAndRowCountInfo
{
    public string Html { get; set; } = null!;
    public int RowCount { get; set; }
}
