/*
 * Lists five job states with explicit values, with Queued numbered 4, after Aborted.
 */
namespace GARMEVIO.Jobs.Contracts
{
    public enum JobState
    {
        Created = 0,
        Running = 1,
        Completed = 2,
        Aborted = 3,
        Queued = 4,
    }
}
