namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// All is zero; default(ToolTypeFilter) shows tools and materials together.
    /// </summary>
    public enum ToolTypeFilter { All, Tools, Materials }
}
