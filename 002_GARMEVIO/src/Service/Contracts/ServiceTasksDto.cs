namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// Contract type that IWorkOrdersService passes.
    /// </summary>
    public class ServiceTasksDto
    {
    }
}
