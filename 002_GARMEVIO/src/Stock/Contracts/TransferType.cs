/*
 * Lists transfer kinds with implicit values 0 to 2, where Transfer = 0 is the default.
 */
namespace GARMEVIO.Stock.Contracts
{
    public enum TransferType
    {
        Transfer,
        ExpressCheckIn,
        ExpressCheckOut
    }
}
