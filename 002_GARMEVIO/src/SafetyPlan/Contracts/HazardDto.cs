namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanHazardService passes.
    /// </summary>
    public class HazardDto
    {
    }
}
