namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanFormService passes.
    /// </summary>
    public class FormCheckListDto
    {
    }
}
