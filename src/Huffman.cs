using System;
using System.Text;

namespace DallaRa
{
    /// <summary>
    /// Decoder of the Huffman-packed English strings (GlobalFunction.DecompressEngString). Layout: the decoded length
    /// (4 bytes, little-endian), the number of symbols n (1 byte, 0 for 256), n pairs (symbol, code length) and then
    /// the canonical codes of the text, highest bit first.
    /// </summary>
    internal static class Huffman
    {
        internal static string Decompress(byte[] data)
        {
            int length = BitConverter.ToInt32(data, 0);
            int count = data[4] == 0 ? 256 : data[4];
            //the symbols in canonical order: by code length, then by symbol
            int[] order = new int[count];
            for (int i = 0; i < count; i++) order[i] = data[6 + 2 * i] * 256 + data[5 + 2 * i];
            Array.Sort(order);
            byte[] symbols = new byte[count];
            byte[] lengths = new byte[count];
            for (int i = 0; i < count; i++)
            {
                lengths[i] = (byte)(order[i] / 256);
                symbols[i] = (byte)(order[i] % 256);
            }
            //canonical codes: the shortest first, each next code one more, shifted left as the length grows
            int[] codes = new int[count];
            int code = 0;
            for (int i = 1; i < count; i++)
            {
                code = (code + 1) << (lengths[i] - lengths[i - 1]);
                codes[i] = code;
            }
            StringBuilder text = new StringBuilder(length);
            int position = (5 + 2 * count) * 8;
            while (text.Length < length)
            {
                int value = 0, bits = 0, index = -1;
                while (index < 0)
                {
                    value = (value << 1) | ((data[position / 8] >> (7 - position % 8)) & 1);
                    position++;
                    bits++;
                    for (int i = 0; i < count && lengths[i] <= bits; i++)
                        if (lengths[i] == bits && codes[i] == value) index = i;
                }
                text.Append((char)symbols[index]);
            }
            return text.ToString();
        }
    }
}
