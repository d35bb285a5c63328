namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that IFrequencyService and ISafetyPlanFormService and ISafetyPlanJsaService and ISafetyPlanSafetyScanService and ISafetyPlanTrainingService and ISafetyReportsInspectionService pass.
    /// </summary>
    public class FrequencyDto
    {
    }
}
