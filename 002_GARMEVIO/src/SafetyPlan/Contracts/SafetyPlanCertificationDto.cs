namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanCertificationService passes.
    /// </summary>
    public class SafetyPlanCertificationDto
    {
    }
}
