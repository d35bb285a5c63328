namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// Contract type that IRequisitionCartService and RequisitionRequestDtos pass.
    /// </summary>
    public class CartItemDto
    {
    }
}
