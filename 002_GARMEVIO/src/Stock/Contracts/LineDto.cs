namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IRetirementService and ITransfersService pass.
    /// </summary>
    public class LineDto
    {
    }
}
