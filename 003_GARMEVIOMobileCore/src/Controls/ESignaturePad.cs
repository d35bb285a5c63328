/*
 * Stores signature strokes as point lists and turns them into a PNG without any imaging library.
 * GetImageBytes rasterises each stroke onto a grey buffer with one byte per pixel by stamping
 * discs along its segments. EncodePng then wraps that buffer in the zlib stream and chunks that
 * PNG requires, with Crc32, Adler32 and WriteUInt32 supplying the checksums and big-endian
 * integers. Caption and the two colour properties only style the inner views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// Signature capture: the strokes drawn (handed in by the platform, or a test, through
    /// AddStroke) are kept as lists of points in the pad's coordinates. GetImageBytes renders them
    /// as a PNG image; IsDrawStrokes tells whether anything was drawn. The caption (the signer's
    /// name) is shown under the signature line.
    /// </summary>
    public class ESignaturePad : ContentView
    {
        public static readonly BindableProperty CaptionProperty =
            BindableProperty.Create(nameof(Caption), typeof(string), typeof(ESignaturePad), null,
                propertyChanged: (b, o, n) => ((ESignaturePad)b)._caption.Text = (string)n);

        readonly Label _caption;
        readonly BoxView _signatureLine;
        readonly List<List<Point>> _strokes = new List<List<Point>>();

        public ESignaturePad()
        {
            _signatureLine = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.EndAndExpand };
            _caption = new Label { HorizontalTextAlignment = TextAlignment.Center };
            Content = new StackLayout
            {
                Children = { _signatureLine, _caption }
            };
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public Color CaptionColor
        {
            get => _caption.TextColor;
            set => _caption.TextColor = value;
        }

        public Color SignatureLineColor
        {
            get => _signatureLine.Color;
            set => _signatureLine.Color = value;
        }

        public Color StrokeColor { get; set; } = Color.Black;

        public double StrokeWidth { get; set; } = 2;

        /// <summary>
        /// Adds one stroke (the points of one touch from down to up).
        /// </summary>
        public void AddStroke(IEnumerable<Point> points)
        {
            var stroke = points.ToList();
            // Empty strokes are dropped, so IsDrawStrokes stays false after a touch that produced
            // no points.
            if (stroke.Count > 0)
            {
                _strokes.Add(stroke);
            }
        }

        public bool IsDrawStrokes()
        {
            return _strokes.Count > 0;
        }

        /// <summary>
        /// The signature as a grey-scale PNG the size of the pad (or of the strokes when the pad
        /// has no size yet), strokes on a white background.
        /// </summary>
        public byte[] GetImageBytes()
        {
            // The radius is at least 0.5, so a zero or negative StrokeWidth still marks pixels;
            // the default width of 2 gives radius 1.
            var radius = Math.Max(StrokeWidth / 2, 0.5);
            var maxX = _strokes.SelectMany(s => s).Select(p => p.X).DefaultIfEmpty(0).Max();
            var maxY = _strokes.SelectMany(s => s).Select(p => p.Y).DefaultIfEmpty(0).Max();
            // Width and Height are not positive before layout, so the size then comes from the
            // furthest point plus the stroke radius: a max X of 100 with radius 1 gives width 102.
            // Points outside the image are clipped in FillCircle.
            var width = Math.Max(1, (int)Math.Ceiling(Width > 0 ? Width : maxX + radius + 1));
            var height = Math.Max(1, (int)Math.Ceiling(Height > 0 ? Height : maxY + radius + 1));

            var pixels = new byte[width * height];
            for (var i = 0; i < pixels.Length; i++)
            {
                pixels[i] = 255;
            }
            // Color channels run from 0 to 1, so the weighted sum times 255 is the grey level:
            // black gives 0 and pure red gives 76.
            var ink = (byte)Math.Round(255 * (0.299 * StrokeColor.R + 0.587 * StrokeColor.G + 0.114 * StrokeColor.B));

            foreach (var stroke in _strokes)
            {
                for (var i = 0; i < stroke.Count; i++)
                {
                    // At i = 0, from and to are the same point, so a one-point stroke still
                    // becomes a dot. Each segment gets one stamp per unit of length plus one:
                    // (0,0) to (3,4) has length 5 and is stamped at 6 evenly spaced points, both
                    // ends included.
                    var from = stroke[Math.Max(i - 1, 0)];
                    var to = stroke[i];
                    var steps = Math.Max(1, (int)Math.Ceiling(from.Distance(to)));
                    for (var step = 0; step <= steps; step++)
                    {
                        var x = from.X + (to.X - from.X) * step / steps;
                        var y = from.Y + (to.Y - from.Y) * step / steps;
                        FillCircle(pixels, width, height, x, y, radius, ink);
                    }
                }
            }

            return EncodePng(pixels, width, height);
        }

        static void FillCircle(byte[] pixels, int width, int height, double cx, double cy, double radius, byte ink)
        {
            var left = Math.Max(0, (int)Math.Floor(cx - radius));
            var right = Math.Min(width - 1, (int)Math.Ceiling(cx + radius));
            var top = Math.Max(0, (int)Math.Floor(cy - radius));
            var bottom = Math.Min(height - 1, (int)Math.Ceiling(cy + radius));

            for (var y = top; y <= bottom; y++)
            {
                for (var x = left; x <= right; x++)
                {
                    // Pixels are tested by their integer coordinates against the centre: radius 1
                    // at (5,5) fills the five pixels of a plus sign, because the corners lie at
                    // squared distance 2.
                    if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius)
                    {
                        pixels[y * width + x] = ink;
                    }
                }
            }
        }

        static byte[] EncodePng(byte[] pixels, int width, int height)
        {
            // Each row starts with filter type 0 (none).
            var raw = new byte[(width + 1) * height];
            // Each row is copied one byte in, leaving as its filter byte the zero that the new
            // array already holds; width 102 gives rows of 103 bytes.
            for (var y = 0; y < height; y++)
            {
                Buffer.BlockCopy(pixels, y * width, raw, y * (width + 1) + 1, width);
            }

            byte[] deflated;
            using (var compressed = new MemoryStream())
            {
                // Setting leaveOpen to true keeps compressed usable after the deflate stream is
                // disposed. Disposing is what flushes the last block, so ToArray must come after
                // this using.
                using (var deflate = new DeflateStream(compressed, CompressionLevel.Optimal, true))
                {
                    deflate.Write(raw, 0, raw.Length);
                }
                deflated = compressed.ToArray();
            }

            var zlib = new MemoryStream();
            // The two header bytes and the Adler-32 of the uncompressed rows turn the raw deflate
            // output into the zlib stream that the IDAT chunk holds.
            zlib.WriteByte(0x78);
            zlib.WriteByte(0x9C);
            zlib.Write(deflated, 0, deflated.Length);
            WriteUInt32(zlib, Adler32(raw));

            var header = new MemoryStream();
            WriteUInt32(header, (uint)width);
            WriteUInt32(header, (uint)height);
            header.WriteByte(8); // bit depth
            header.WriteByte(0); // grey scale
            header.WriteByte(0); // deflate
            header.WriteByte(0); // adaptive filtering
            header.WriteByte(0); // no interlace

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            WriteChunk(png, "IHDR", header.ToArray());
            WriteChunk(png, "IDAT", zlib.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var typeBytes = Encoding.ASCII.GetBytes(type);
            WriteUInt32(stream, (uint)data.Length);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);

            // The checksum covers the type and the data but not the length; Crc32 carries the
            // running value, so the two calls chain.
            var crc = 0xFFFFFFFFu;
            crc = Crc32(crc, typeBytes);
            crc = Crc32(crc, data);
            WriteUInt32(stream, crc ^ 0xFFFFFFFFu);
        }

        static uint Crc32(uint crc, byte[] data)
        {
            foreach (var b in data)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }

        static uint Adler32(byte[] data)
        {
            // Both sums are reduced at each step, so they stay below 65521 and cannot overflow;
            // empty input returns 1.
            uint a = 1, b = 0;
            foreach (var d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        /// <summary>
        /// The most significant byte is written first, as PNG stores integers: 102 is written as 00
        /// 00 00 66.
        /// </summary>
        static void WriteUInt32(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }
}
