namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that ITransfersService passes.
    /// </summary>
    public class TransferBrowser
    {
    }
}
