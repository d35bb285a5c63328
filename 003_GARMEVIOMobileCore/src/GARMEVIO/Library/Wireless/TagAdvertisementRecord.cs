namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// One field of a BLE advertisement: its kind and its bytes. Manufacturer data holds the
    /// 16-bit company identifier first (little-endian, as sent over the air), then the payload.
    /// </summary>
    public class TagAdvertisementRecord
    {
        public TagAdvertisementRecord(TagAdvertisementType type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public TagAdvertisementType Type { get; }
        public byte[] Data { get; }
    }
}
