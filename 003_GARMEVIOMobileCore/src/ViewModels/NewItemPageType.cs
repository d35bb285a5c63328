namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// ItemType here is a member name, not the ItemType enum.
    /// </summary>
    public enum NewItemPageType { ItemType, TrackingMethod }
}
