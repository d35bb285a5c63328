namespace GARMEVIO.CustomReports.Contracts
{
    /// <summary>
    /// Contract type that CustomReportsService passes.
    /// </summary>
    public class CustomReportDetailDto
    {
    }
}
