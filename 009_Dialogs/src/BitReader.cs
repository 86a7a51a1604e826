using System.Collections;

namespace Dialogs
{
    /// <summary>
    /// Reads the bit fields of a binary (RTCM 3) message. The bits of each byte are taken from the
    /// most significant one down, as the message sends them, and every field is read from its
    /// first bit to its last.
    /// </summary>
    internal static class BitReader
    {
        /// <summary>
        /// The bits of data[start] up to, but not including, data[end].
        /// </summary>
        public static BitArray ToBitArray(byte[] data, int start, int end)
        {
            BitArray bits = new BitArray((end - start) * 8);
            for (int i = start; i < end; i++)
            {
                for (int bit = 0; bit < 8; bit++)
                {
                    bits[(i - start) * 8 + bit] = (data[i] & (0x80 >> bit)) != 0;
                }
            }
            return bits;
        }

        /// <summary>
        /// The unsigned field of width bits (at most 64) that starts at position.
        /// </summary>
        public static long ReadLong(BitArray bits, int position, int width)
        {
            long value = 0;
            for (int i = 0; i < width; i++)
            {
                value = (value << 1) | (bits[position + i] ? 1L : 0L);
            }
            return value;
        }

        /// <summary>
        /// The unsigned field of width bits (at most 31) that starts at position.
        /// </summary>
        public static int ReadUnsigned(BitArray bits, int position, int width)
        {
            return (int)ReadLong(bits, position, width);
        }

        public static int ReadInt(BitArray bits, int position, int width) => ReadUnsigned(bits, position, width);

        /// <summary>
        /// The two's-complement field of width bits (at most 32) that starts at position: its first
        /// bit is the sign.
        /// </summary>
        public static int ReadSigned(BitArray bits, int position, int width)
        {
            long value = ReadLong(bits, position, width);
            if (width > 0 && bits[position])
            {
                value -= 1L << width;
            }
            return (int)value;
        }
    }
}
