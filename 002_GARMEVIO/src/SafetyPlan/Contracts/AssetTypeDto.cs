namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyPlanSafetyScanService passes.
    /// </summary>
    public class AssetTypeDto
    {
    }
}
