namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanReportService passes.
    /// </summary>
    public class SafetyPlanReportDto
    {
    }
}
