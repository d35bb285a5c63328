namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanJsaService passes.
    /// </summary>
    public class SafetyPlanJSADto
    {
    }
}
