/*
 * One chart point: a text label and its decimal measure.
 */
namespace GARMEVIO.Dashboards.Contracts;

public class ChartDto
{
    public string Label { get; set; } = null!;
    public decimal Measure { get; set; }
}
