namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that ITransferRetirementService and ITransfersService pass.
    /// </summary>
    public class LineViewDto
    {
    }
}
