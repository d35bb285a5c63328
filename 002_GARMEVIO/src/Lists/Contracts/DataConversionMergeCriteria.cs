namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IDataConversionService passes.
    /// </summary>
    public class DataConversionMergeCriteria
    {
    }
}
