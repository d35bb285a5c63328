namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IClassService passes.
    /// </summary>
    public class ItemClassDto
    {
    }
}
