namespace GARMEVIO.Worker.Core.Helpers
{
    /// <summary>
    /// Server service that TasksStatusesServiceRemote addresses; its name, taken with nameof, is the service name sent.
    /// </summary>
    public class TasksStatusesService
    {
    }
}
