namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Contract type that IListsService passes.
    /// </summary>
    public class ModifyVisibilityDto
    {
    }
}
