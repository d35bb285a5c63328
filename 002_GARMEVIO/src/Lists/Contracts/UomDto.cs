namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IUomService passes.
    /// </summary>
    public class UomDto
    {
    }
}
