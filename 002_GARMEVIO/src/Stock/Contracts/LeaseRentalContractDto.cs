namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that ILeaseRentalContractsService passes.
    /// </summary>
    public class LeaseRentalContractDto
    {
    }
}
