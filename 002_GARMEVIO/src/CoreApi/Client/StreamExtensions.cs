/*
 * Adds an internal extension that copies a stream into a byte array.
 */
using System.IO;

namespace GARMEVIO.CoreApi.Client
{
    internal static class StreamExtensions
    {
        public static byte[] ToBytes(this Stream input)
        {
            // Seekable streams are rewound so the whole content is copied; others are read from
            // their current position.
            if( input.CanSeek )
                input.Position = 0;
            byte[] buffer = new byte[16 * 1024];
            using( MemoryStream ms = new MemoryStream() )
            {
                int read;
                // Read returns 0 only at the end of the stream.
                while( ( read = input.Read( buffer, 0, buffer.Length ) ) > 0 )
                {
                    ms.Write( buffer, 0, read );
                }
                return ms.ToArray();
            }
        }
    }
}
