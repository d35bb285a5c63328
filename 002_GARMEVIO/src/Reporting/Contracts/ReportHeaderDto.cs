namespace GARMEVIO.Reporting.Contracts
{
    /// <summary>
    /// Contract type that IReportingService passes.
    /// </summary>
    public class ReportHeaderDto
    {
    }
}
