/*
 * Lists the statuses a pick ticket can hold.
 */
namespace GARMEVIO.Pick.Contracts
{
    public enum PickTicketStatus
    {
        /// <summary>
        /// Values run from 1 to 12 with gaps at 6 and 8. No member is 0, so
        /// default(PickTicketStatus) matches no named status.
        /// </summary>
        Open = 1,
        Closed = 2,
        Draft = 3,
        ReadyToPick = 4,
        InProgress = 5,
        Complete = 7,
        Cancelled = 9,
        Requested = 10,
        FieldDraft = 11,
        Deleted = 12,
    }
}
