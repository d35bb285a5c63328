namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IContractorsService passes.
    /// </summary>
    public class ContractorDto
    {
    }
}
