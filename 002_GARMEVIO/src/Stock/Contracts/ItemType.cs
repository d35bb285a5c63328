/*
 * Lists item kinds with explicit values 0 to 4, where None = 0 is the default.
 */
namespace GARMEVIO.Stock.Contracts
{
    public enum ItemType
    {
        None = 0,
        UniqueTool = 1,
        QuantityTool = 2,
        Material = 3,
        Kit = 4
    }
}
