namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Battery level of a BLE tag or gateway; NotSpecified, the default, when none was read.
    /// </summary>
    public enum BleBatteryLevel
    {
        NotSpecified,
        Low,
        Medium,
        High
    }
}
