namespace GARMEVIO.CustomDashboards.Contracts
{
    /// <summary>
    /// Contract type that CustomDashboardService passes.
    /// </summary>
    public class CustomDashboardDto
    {
    }
}
