namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Contract type that TagBatteryUpdate passes.
    /// </summary>
    public class BatteryInfo
    {
    }
}
