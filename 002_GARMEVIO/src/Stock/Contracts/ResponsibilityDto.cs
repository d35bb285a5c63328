namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IResponsibilityService passes.
    /// </summary>
    public class ResponsibilityDto
    {
    }
}
