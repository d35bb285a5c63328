namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that ILocationsFacade passes.
    /// </summary>
    public class ListCriteria
    {
    }
}
