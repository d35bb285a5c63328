namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanContractorsService passes.
    /// </summary>
    public class SafetyPlanContractorsDto
    {
    }
}
