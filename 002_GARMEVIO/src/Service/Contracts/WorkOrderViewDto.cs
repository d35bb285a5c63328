namespace GARMEVIO.Service.Contracts
{
    /// <summary>
    /// Contract type that IWorkOrderCloudService passes.
    /// </summary>
    public class WorkOrderViewDto
    {
    }
}
