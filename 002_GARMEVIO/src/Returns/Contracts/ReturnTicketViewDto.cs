namespace GARMEVIO.Returns.Contracts
{
    /// <summary>
    /// Contract type that IReturnsService passes.
    /// </summary>
    public class ReturnTicketViewDto
    {
    }
}
