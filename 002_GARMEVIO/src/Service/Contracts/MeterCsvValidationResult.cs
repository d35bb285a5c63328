namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// Contract type that IMetersService passes.
    /// </summary>
    public class MeterCsvValidationResult
    {
    }
}
