using System;

namespace GARMEVIO.Mobile.Core.Helpers
{
    public static class BinaryExtensions
    {
        /// <summary>
        /// The bytes as upper-case hex digits without separators, e.g. { 0x0A, 0xFF } gives
        /// "0AFF"; null gives an empty string.
        /// </summary>
        public static string ToHexString(this byte[] data)
        {
            return data == null ? string.Empty : BitConverter.ToString(data).Replace("-", string.Empty);
        }
    }
}
