namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IUniqueToolsService passes.
    /// </summary>
    public class ToolAssignmentDto
    {
    }
}
