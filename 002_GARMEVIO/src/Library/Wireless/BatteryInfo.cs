namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Battery reading of a BLE tag: its level and its voltage.
    /// </summary>
    public class BatteryInfo
    {
        public BleBatteryLevel Level { get; set; }
        public double Voltage { get; set; }
    }
}
