namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanTrainingService passes.
    /// </summary>
    public class SafetyPlanTrainingDto
    {
    }
}
