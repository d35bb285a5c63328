namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// A requisition request as IRequisitionRequestService reads it back and acts on it: the
    /// fields of its header.
    /// </summary>
    public class RequisitionRequestDto : RequisitionRequestHeaderDto
    {
    }
}
