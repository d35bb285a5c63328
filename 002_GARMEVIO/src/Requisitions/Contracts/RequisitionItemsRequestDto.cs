namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// Contract type that IRequisitionCartService passes.
    /// </summary>
    public class RequisitionItemsRequestDto
    {
    }
}
