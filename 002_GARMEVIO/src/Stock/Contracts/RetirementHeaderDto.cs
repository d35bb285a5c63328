namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IRetirementService passes.
    /// </summary>
    public class RetirementHeaderDto
    {
    }
}
