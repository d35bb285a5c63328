namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanService passes.
    /// </summary>
    public class IncidentRequirementsDto
    {
    }
}
