namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// Contract type that IRequisitionsService and RequisitionRequestDtos pass.
    /// </summary>
    public class RequisitionItemViewDto
    {
    }
}
