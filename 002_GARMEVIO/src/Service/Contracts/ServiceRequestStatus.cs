/*
 * Lists request states numbered 1 to 9; None is 8, so the default value 0 names no member.
 */
namespace GARMEVIO.Service.Contracts
{
    public enum ServiceRequestStatus
    {
        Open = 1,
        Closed = 2,
        Pending = 3,
        InProgress = 4,
        Complete = 5,
        Partial = 6,
        Cancelled = 7,
        None = 8,
        Template = 9
    }
}
