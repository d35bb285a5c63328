namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// SortByBin is zero, so it is the default sort.
    /// </summary>
    public enum PickItemSortType { SortByBin, SortByCategory, SortByDescription }
}
