namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanPPEService passes.
    /// </summary>
    public class SafetyPlanPPEDto
    {
    }
}
