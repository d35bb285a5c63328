namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// How an EListView keeps its cells; the values match ListViewCachingStrategy.
    /// </summary>
    public enum ECachingStrategy
    {
        RetainElement = 0,
        RecycleElement = 1,
        RecycleElementAndDataTemplate = 3,
    }
}
