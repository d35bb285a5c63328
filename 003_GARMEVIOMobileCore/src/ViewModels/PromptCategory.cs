namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// ToolNumber is zero, making it the default prompt category.
    /// </summary>
    public enum PromptCategory { ToolNumber, ItemNumber, SerialNumber, BarCode, RfidCode }
}
