/*
 * Names meter transaction kinds by fixed number; None is zero, the default.
 */
namespace GARMEVIO.Service.Contracts
{
    public enum MeterTransactionType
    {
        None = 0,
        TransferLine = 1,
        AddKit = 2
    }
}
