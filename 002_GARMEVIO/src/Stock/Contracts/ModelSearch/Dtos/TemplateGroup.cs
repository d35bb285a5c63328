namespace GARMEVIO.Stock.Contracts.ModelSearch.Dtos
{
    /// <summary>
    /// Contract type that its users pass.
    /// </summary>
    public class TemplateGroup
    {
    }
}
