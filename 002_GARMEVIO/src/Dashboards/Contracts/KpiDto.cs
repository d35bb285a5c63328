/*
 * One KPI: metric name, period label, nullable current and previous decimals, whether a rise is
 * wanted, and optional units.
 */
namespace GARMEVIO.Dashboards.Contracts;

public class KpiDto
{
    public string MetricName { get; set; } = null!;
    public string Period { get; set; } = null!;
    public decimal? Current { get; set; }
    public decimal? Previous { get; set; }
    public bool IsIncreaseDesired { get; set; }
    public string? Units { get; set; }
}
