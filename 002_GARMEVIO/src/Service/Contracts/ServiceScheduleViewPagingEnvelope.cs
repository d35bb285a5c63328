namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// Contract type that IServiceScheduleService passes.
    /// </summary>
    public class ServiceScheduleViewPagingEnvelope
    {
    }
}
