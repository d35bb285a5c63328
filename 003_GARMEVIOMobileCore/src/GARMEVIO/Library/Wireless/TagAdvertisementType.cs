namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Kind of field in a BLE advertisement.
    /// </summary>
    public enum TagAdvertisementType
    {
        ManufacturerData,
        ServiceData
    }
}
