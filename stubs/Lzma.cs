/*
 * Stand-in for the LZMA SDK's coders (SevenZip.Compression.LZMA.Encoder and Decoder), handing on
 * to the LZMA coder of the SharpCompress package. Only the members Utility.ZipHelper calls are
 * here; what Encoder writes is a .lzma stream in ZipHelper's layout (5 property bytes, 8-byte
 * length, packed data), and Decoder reads real .lzma data.
 */
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        // The default encoder's properties, the same for every stream Code writes.
        private static readonly byte[] properties = new LzmaStream(new LzmaEncoderProperties(), false, Stream.Null).Properties;

        public void WriteCoderProperties(Stream outStream)
        {
            outStream.Write(properties, 0, properties.Length);
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, outStream))
            {
                inStream.CopyTo(lzma);
            }
        }
    }

    public class Decoder : SharpCompress.Compressors.LZMA.Decoder
    {
        // An out size of 0 writes nothing, as the SDK's decoder does; SharpCompress reads 0 as "size unknown".
        public new void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            if (outSize != 0)
                base.Code(inStream, outStream, inSize, outSize, null);
        }
    }
}
