namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// All is zero, so the default filter applies no manufacturer restriction.
    /// </summary>
    public enum TagMfgFilter { All, Align, Milwaukee, Dewalt }
}
