namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyReportsInspectionService passes.
    /// </summary>
    public class InspectionActivityReportDto
    {
    }
}
