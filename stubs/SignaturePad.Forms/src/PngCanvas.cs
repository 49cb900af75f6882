// Part of the SignaturePad.Forms stand-in: a white RGB image that lines are drawn on in black, written as PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    internal class PngCanvas
    {
        static readonly uint[] crcTable = MakeCrcTable();

        readonly int width;
        readonly int height;
        readonly byte[] pixels;

        public PngCanvas(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = 255;
        }

        public void DrawLine(Point from, Point to, int strokeWidth)
        {
            double length = Math.Max(Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y));
            int steps = Math.Max(1, (int)Math.Ceiling(length));
            for (int i = 0; i <= steps; i++)
            {
                double t = (double)i / steps;
                DrawDot(from.X + (to.X - from.X) * t, from.Y + (to.Y - from.Y) * t, strokeWidth / 2.0);
            }
        }

        void DrawDot(double x, double y, double radius)
        {
            for (int py = (int)Math.Floor(y - radius); py <= (int)Math.Ceiling(y + radius); py++)
            {
                for (int px = (int)Math.Floor(x - radius); px <= (int)Math.Ceiling(x + radius); px++)
                {
                    if (px < 0 || py < 0 || px >= width || py >= height)
                        continue;
                    if ((px - x) * (px - x) + (py - y) * (py - y) > radius * radius + 0.5)
                        continue;
                    int offset = (py * width + px) * 3;
                    // A covered pixel is only ever set to pure black on the white canvas, with no
                    // other colour and no transparency, whatever colours the view was given.
                    pixels[offset] = pixels[offset + 1] = pixels[offset + 2] = 0;
                }
            }
        }

        public void WritePng(Stream output)
        {
            output.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);

            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;  // bits per sample
            header[9] = 2;  // colour type: RGB
            WriteChunk(output, "IHDR", header);

            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, leaveOpen: true))
            {
                for (int row = 0; row < height; row++)
                {
                    zlib.WriteByte(0);  // filter: none
                    zlib.Write(pixels, row * width * 3, width * 3);
                }
            }
            WriteChunk(output, "IDAT", raw.ToArray());
            WriteChunk(output, "IEND", new byte[0]);
        }

        static void WriteChunk(Stream output, string type, byte[] data)
        {
            var length = new byte[4];
            WriteBigEndian(length, 0, (uint)data.Length);
            output.Write(length, 0, 4);
            var typeBytes = Encoding.ASCII.GetBytes(type);
            output.Write(typeBytes, 0, 4);
            output.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            crc = UpdateCrc(crc, typeBytes);
            crc = UpdateCrc(crc, data);
            var crcBytes = new byte[4];
            WriteBigEndian(crcBytes, 0, crc ^ 0xFFFFFFFF);
            output.Write(crcBytes, 0, 4);
        }

        static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static uint UpdateCrc(uint crc, byte[] data)
        {
            foreach (var b in data)
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static uint[] MakeCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
