namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IToolsService passes.
    /// </summary>
    public class NewToolDto
    {
    }
}
