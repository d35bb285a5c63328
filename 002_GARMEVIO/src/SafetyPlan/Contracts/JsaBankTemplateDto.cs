namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyReportJsaService passes.
    /// </summary>
    public class JsaBankTemplateDto
    {
    }
}
