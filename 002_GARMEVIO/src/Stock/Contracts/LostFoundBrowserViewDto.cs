namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IExtendedBrowserService and ILostFoundService pass.
    /// </summary>
    public class LostFoundBrowserViewDto
    {
    }
}
