namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Members are numbered 0 to 3 in declared order.
    /// </summary>
    public enum ModelDetailPageAction
    {
        EditModelDetails,
        AddItemsToYourInventoryUsingThisModel,
        StartInventoryTrackingForThisItem,
        ViewAttachments
    };
}
