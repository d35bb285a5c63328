/*
 * Lists transfer sources with implicit values 0 to 2, so Transfer is the default.
 */
namespace GARMEVIO.Stock.Contracts
{
    public enum TransferSource
    {
        Transfer,
        ToolRetirement,
        ToolReinstatement
    }
}
