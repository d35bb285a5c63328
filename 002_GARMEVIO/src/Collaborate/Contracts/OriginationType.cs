/*
 * Lists six origin kinds numbered from 1, so 0 names none.
 */
namespace GARMEVIO.Collaborate.Contracts
{
    public enum OriginationType
    {
        Requisition = 1,
        Reservation = 2,
        PickTicket = 3,
        Return = 4,
        Transfer = 5,
        Scheduling = 6
    }
}
