namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanService and ISafetyReportsInspectionService pass.
    /// </summary>
    public class SafetyUserDto
    {
    }
}
