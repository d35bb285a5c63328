/*
 * Lists BLE tag kinds valued 0 to 4; the names keep their mixed casing, which shows in ToString
 * and in case-sensitive parsing.
 */
namespace GARMEVIO.Tracking.Contracts
{
    public enum BleTagType
    {
        embedded,
        linked,
        toolConnect,
        gpsTracker,
        Asset
    }
}
