namespace GARMEVIO.Count.Contracts
{
    /// <summary>
    /// Contract type that ICountInvService passes.
    /// </summary>
    public class CountTicket
    {
    }
}
