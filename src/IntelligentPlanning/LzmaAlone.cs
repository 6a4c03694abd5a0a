/*
 * LzmaAlone.Decoder: unpacks LZMA-packed hex text, the same job as Utility.ZipHelper.Decoder.
 */
namespace SevenZip
{
    public static class LzmaAlone
    {
        public static string Decoder(string hex)
        {
            return Utility.ZipHelper.Decoder(hex);
        }
    }
}
