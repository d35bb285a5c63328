/*
 * In, Out or All filter passed to the chart and Kpis asset value queries.
 */
namespace GARMEVIO.Dashboards.Contracts
{
    public enum Scope
    {
        In = 0,
        Out = 1,
        All = 2
    }
}
