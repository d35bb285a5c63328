namespace GARMEVIO.SafetyPlan.Contracts.EHSReports
{
    /// <summary>
    /// Contract type that ISafetyReportsInspectionService passes.
    /// </summary>
    public class InspectorActivityReportDto
    {
    }
}
