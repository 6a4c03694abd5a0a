/*
 * Compresses a string with LZMA and returns the bytes as uppercase hex; Decoder reverses this. The
 * stored layout is 5 property bytes, an 8-byte original length, then the compressed stream.
 * Encoding reads the text as UTF-8, and decoding reads the output as UTF-8. Both
 * directions reuse one static encoder and one static decoder for every call.
 */
using SevenZip.Compression.LZMA;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Utility
{
    public class ZipHelper
    {
        static readonly SevenZip.Compression.LZMA.Encoder _encoder = new SevenZip.Compression.LZMA.Encoder();
        static readonly SevenZip.Compression.LZMA.Decoder _decoder = new SevenZip.Compression.LZMA.Decoder();
        //压缩
        public static string Encoder(string str)
        {
            byte[] strBytes = Encoding.UTF8.GetBytes(str);
            lock (_encoder)
            using (MemoryStream inStream = new MemoryStream(strBytes))
            {
                using (MemoryStream outStream = new MemoryStream())
                {
                    // Writes the 5 property bytes that Decoder reads first to configure itself.
                    _encoder.WriteCoderProperties(outStream);
                    // Stores the input length as 8 bytes in machine byte order; Decoder reads
                    // these back as little-endian.
                    outStream.Write(BitConverter.GetBytes(inStream.Length), 0, 8);
                    _encoder.Code(inStream, outStream, inStream.Length, -1, null);
                    // Each byte becomes two hex digits, so the 13 header bytes alone give 26
                    // characters.
                    str = byteToHexStr(outStream.ToArray());
                    return str;
                }
            }
        }
        //解压缩
        public static string Decoder(string str)
        {
            byte[] bt = hexStrToByteArray(str);
            MemoryStream newInStream = new MemoryStream(bt);
            MemoryStream newOutStream = new MemoryStream();
            byte[] properties2 = new byte[5];
            // Input shorter than 5 bytes has no complete property header and throws.
            if (newInStream.Read(properties2, 0, 5) != 5)
                throw (new Exception("input .lzma is too short"));
            long outSize = 0;
            // Rebuilds the length little-endian: byte i is shifted by 8·i, so 05 00 00 00 00 00 00
            // 00 gives 5.
            for (int i = 0; i < 8; i++)
            {
                int v = newInStream.ReadByte();
                if (v < 0)
                    throw (new Exception("Can't Read 1"));
                outSize |= (long)((byte)v) << (8 * i);
            }
            // Everything after the 13 header bytes is the compressed payload.
            long compressedSize = newInStream.Length - newInStream.Position;
            lock (_decoder)
            {
                _decoder.SetDecoderProperties(properties2);
                _decoder.Code(newInStream, newOutStream, compressedSize, outSize, null);
            }
            str = Encoding.UTF8.GetString(newOutStream.ToArray());
            newOutStream.Close();
            return str;
        }
        /// <summary>
        /// Byte {0x0A, 0xFF} becomes "0AFF"; null or empty input gives "".
        /// </summary>
        private static string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
        /// <summary>
        /// Spaces are removed first, so "0A FF" gives {10, 255}; odd length throws
        /// ArgumentException and a non-hex pair throws from Convert.ToByte.
        /// </summary>
        private static byte[] hexStrToByteArray(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                throw new ArgumentException("十六进制字符串长度不对");
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Trim(), 16);
            return returnBytes;
        }
    }

}
