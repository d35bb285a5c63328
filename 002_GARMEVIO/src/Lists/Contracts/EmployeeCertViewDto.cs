namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that ICertificationsService passes.
    /// </summary>
    public class EmployeeCertViewDto
    {
    }
}
