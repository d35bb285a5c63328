namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// Contract type that IRequisitionRequestService passes.
    /// </summary>
    public class RequisitionRequestDto
    {
    }
}
