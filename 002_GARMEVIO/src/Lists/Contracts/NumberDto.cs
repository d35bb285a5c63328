namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that INumbersService passes.
    /// </summary>
    public class NumberDto
    {
    }
}
