/*
 * Lists approval states stored as 0 to 2, so an unset value reads as Pending.
 */
namespace GARMEVIO.Tasks.Contracts
{
    public enum ApprovalStatus
    {
        Pending = 0,
        Approved = 1,
        Rejected = 2
    }
}
