/*
 * Lists task sources, with TaskBrowser = 0 as the default and Workflow = 1.
 */
namespace GARMEVIO.Tasks.Contracts
{
    public enum Sources
    {
        TaskBrowser = 0,
        Workflow
    }
}
