/*
 * LZ-string compression to Base64 (compressToBase64 of the lz-string format), which a platform
 * expects for its bet numbers. The text is read as UTF-16 code units, coded into a growing
 * dictionary of phrases, and the bits are written six to a Base64 character.
 */
using System.Collections.Generic;
using System.Text;

namespace Utility
{
    public static class LzStringHelper
    {
        private const string KeyStrBase64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=";

        /// <summary>
        /// A null input gives an empty string; an empty one still yields the end-of-stream code and
        /// one flushed character.
        /// </summary>
        public static string CompressToBase64(string input)
        {
            if (input == null)
            {
                return "";
            }
            string result = Compress(input, 6);
            // Pads with '=' (index 64, never a data value) up to a multiple of four characters,
            // e.g. 6 characters get "==".
            switch (result.Length % 4)
            {
                case 1:
                    return result + "===";
                case 2:
                    return result + "==";
                case 3:
                    return result + "=";
                default:
                    return result;
            }
        }

        /// <summary>
        /// Packs codes into output characters: each code goes in lowest bit first, while each
        /// character fills from its high bit down, so bits are written lowest first but stored
        /// highest first.
        /// </summary>
        private sealed class BitWriter
        {
            public readonly StringBuilder Data = new StringBuilder();
            private readonly int bitsPerChar;
            private int value;
            private int position;

            public BitWriter(int bitsPerChar)
            {
                this.bitsPerChar = bitsPerChar;
            }

            /// <summary>
            /// Writes the low count bits of bits, lowest first.
            /// </summary>
            public void Write(int bits, int count)
            {
                for (int i = 0; i < count; i++)
                {
                    value = (value << 1) | (bits & 1);
                    bits >>= 1;
                    // Position counts the bits already in the current character; at bitsPerChar -
                    // 1 (5 for Base64) this bit completes it.
                    if (position == bitsPerChar - 1)
                    {
                        position = 0;
                        Data.Append(KeyStrBase64[value]);
                        value = 0;
                    }
                    else
                    {
                        position++;
                    }
                }
            }

            /// <summary>
            /// Shifts in zero bits until the current character is full and appends it, so one more
            /// character is always written, even right after a completed one.
            /// </summary>
            public void Flush()
            {
                while (true)
                {
                    value <<= 1;
                    if (position == bitsPerChar - 1)
                    {
                        Data.Append(KeyStrBase64[value]);
                        break;
                    }
                    position++;
                }
            }
        }

        private static string Compress(string input, int bitsPerChar)
        {
            // Codes 0, 1 and 2 are kept for an 8-bit literal, a 16-bit literal and the end of
            // stream, so phrases start at 3.
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            HashSet<string> toCreate = new HashSet<string>();
            BitWriter writer = new BitWriter(bitsPerChar);
            string w = "";
            int enlargeIn = 2, dictSize = 3, numBits = 2;
            foreach (char ch in input)
            {
                string c = ch.ToString();
                // A character not seen before gets a code now, but its first output is the literal
                // itself, marked through toCreate.
                if (!dictionary.ContainsKey(c))
                {
                    dictionary[c] = dictSize++;
                    toCreate.Add(c);
                }
                string wc = w + c;
                // Standard LZW step: keep growing the phrase while the longer one is already
                // known.
                if (dictionary.ContainsKey(wc))
                {
                    w = wc;
                    continue;
                }
                // Emits the longest known phrase, then registers it plus the next character.
                WritePhrase(writer, w, dictionary, toCreate, ref enlargeIn, ref numBits);
                dictionary[wc] = dictSize++;
                w = c;
            }
            // w is empty here only for an empty input.
            if (w != "")
            {
                WritePhrase(writer, w, dictionary, toCreate, ref enlargeIn, ref numBits);
            }
            // End of stream.
            writer.Write(2, numBits);
            // Completes the last partial character.
            writer.Flush();
            return writer.Data.ToString();
        }

        /// <summary>
        /// A phrase seen for the first time is written as its character (8 or 16 bits after a 0 or
        /// 1 marker); a known one as its dictionary index. Each code written may widen the codes.
        /// </summary>
        private static void WritePhrase(BitWriter writer, string w, Dictionary<string, int> dictionary, HashSet<string> toCreate, ref int enlargeIn, ref int numBits)
        {
            if (toCreate.Contains(w))
            {
                int code = w[0];
                if (code < 256)
                {
                    writer.Write(0, numBits);
                    writer.Write(code, 8);
                }
                else
                {
                    writer.Write(1, numBits);
                    writer.Write(code, 16);
                }
                // A literal widens twice, here and below, because it also stands for the new
                // character's own dictionary entry. E.g. the first character writes 0 in 2 bits,
                // then 8 bits; enlargeIn goes 2 to 1 to 0, so codes become 3 bits wide with 4
                // codes to go.
                Enlarge(ref enlargeIn, ref numBits);
                toCreate.Remove(w);
            }
            else
            {
                writer.Write(dictionary[w], numBits);
            }
            Enlarge(ref enlargeIn, ref numBits);
        }

        private static void Enlarge(ref int enlargeIn, ref int numBits)
        {
            // enlargeIn counts the codes still to come at the current width; when it runs out, the
            // width grows by one bit and the next 2^numBits codes use it.
            enlargeIn--;
            if (enlargeIn == 0)
            {
                enlargeIn = 1 << numBits;
                numBits++;
            }
        }
    }
}
