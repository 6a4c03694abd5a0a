/*
 * Stand-in for the LZMA SDK's coders (SevenZip.Compression.LZMA.Encoder and Decoder), which no
 * served package provides. Only the members Utility.ZipHelper calls are here. The stream between
 * them is Deflate rather than LZMA, so the output is not an .lzma file, but whatever Encoder writes
 * Decoder reads back: ZipHelper's layout (5 property bytes, 8-byte length, packed data) stays.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        // lc=3, lp=0, pb=2 and a 4 MB dictionary, the SDK's default properties.
        private static readonly byte[] properties = { 0x5D, 0x00, 0x00, 0x40, 0x00 };

        public void WriteCoderProperties(Stream outStream)
        {
            outStream.Write(properties, 0, properties.Length);
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            using (DeflateStream deflate = new DeflateStream(outStream, CompressionMode.Compress, true))
            {
                CopyBytes(inStream, deflate, inSize);
            }
        }

        internal static void CopyBytes(Stream from, Stream to, long count)
        {
            byte[] buffer = new byte[4096];
            long left = count < 0 ? long.MaxValue : count;
            int read;
            while (left > 0 && (read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
            {
                to.Write(buffer, 0, read);
                left -= read;
            }
        }
    }

    public class Decoder
    {
        public void SetDecoderProperties(byte[] properties)
        {
            if (properties == null || properties.Length < 5)
            {
                throw new ArgumentException("Invalid LZMA properties");
            }
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            byte[] packed = new byte[inSize];
            int total = 0, read;
            while (total < packed.Length && (read = inStream.Read(packed, total, packed.Length - total)) > 0)
            {
                total += read;
            }
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(packed, 0, total), CompressionMode.Decompress))
            {
                Encoder.CopyBytes(inflate, outStream, outSize);
            }
        }
    }
}
