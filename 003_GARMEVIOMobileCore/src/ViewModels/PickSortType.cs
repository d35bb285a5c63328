namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// SortByDateNeeded is zero and is therefore the default order.
    /// </summary>
    public enum PickSortType { SortByDateNeeded, SortByDateRequested, SortByRequestedFor, SortByRequestedBy }
}
