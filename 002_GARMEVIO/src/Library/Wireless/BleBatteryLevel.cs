namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Contract type that BleGatewayDto and BleTagDto and BleTagView pass.
    /// </summary>
    public class BleBatteryLevel
    {
    }
}
