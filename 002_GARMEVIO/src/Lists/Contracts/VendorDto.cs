namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IVendorsService passes.
    /// </summary>
    public class VendorDto
    {
    }
}
