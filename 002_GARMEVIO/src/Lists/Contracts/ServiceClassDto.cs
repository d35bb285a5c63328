namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IServiceClassService passes.
    /// </summary>
    public class ServiceClassDto
    {
    }
}
