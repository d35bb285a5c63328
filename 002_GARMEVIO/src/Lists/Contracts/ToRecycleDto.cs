namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IRecycleBinService passes.
    /// </summary>
    public class ToRecycleDto
    {
    }
}
