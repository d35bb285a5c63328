namespace GARMEVIO.Scheduling.Contracts
{
    /// <summary>
    /// Contract type that ISchedulingService passes.
    /// </summary>
    public class SchedulingLineBrowserDto
    {
    }
}
