namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that ICustomersService passes.
    /// </summary>
    public class CustomerDto
    {
    }
}
