/*
 * Loads one embedded manifest resource when the type is first used, decodes it into a shared byte
 * array, and serves typed values and length-prefixed byte runs read from fixed offsets in it. The
 * static constructor runs before any reader, which the runtime guarantees on first use of the
 * type. Every reader then indexes the same payload array, with no bounds checks of its own.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Geodesy
{
    internal class EmbeddedData
    {
        internal static readonly byte[] payload;
        internal readonly int baseOffset;

        #region initalization
        static EmbeddedData()
        {
            if (payload == null)
            {
                // The resource name is stored as Base64 of its UTF-8 bytes and is turned back into
                // a string before the lookup.
                string name = "TFNFVG9wbyU=";
                byte[] raw = Convert.FromBase64String(name);
                name = Encoding.UTF8.GetString(raw, 0, raw.Length);
                // GetManifestResourceStream returns null when no resource has that name, and the
                // stream is handed to the decoder as returned.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
                payload = App.Localization.StreamDecoder.Decode(97L, stream);
            }
        }
        public EmbeddedData()
        {
        }
        #endregion initalization

        #region Publics
        /// <summary>
        /// Each reader uses BitConverter, so values come out in the byte order of the running
        /// machine. An offset too close to the end of payload throws ArgumentException.
        /// </summary>
        internal static int ReadInt32(int _iOffset)
        {
            return BitConverter.ToInt32(payload, _iOffset);
        }
        internal static long ReadInt64(int _iOffset)
        {
            return BitConverter.ToInt64(payload, _iOffset);
        }
        internal static float ReadSingle(int _iOffset)
        {
            return BitConverter.ToSingle(payload, _iOffset);
        }
        internal static double ReadDouble(int _iOffset)
        {
            return BitConverter.ToDouble(payload, _iOffset);
        }
        /// <summary>
        /// The first byte sets the prefix width. High bit clear gives a one-byte length from 0 to
        /// 127, top bits 10 give a 14-bit length over two bytes, and top bits 11 give a 30-bit
        /// length over four. For example, 0x81 0x02 yields (0x01 &lt;&lt; 8) | 0x02 = 258, and the
        /// copy starts two bytes later.
        /// </summary>
        internal static void CopyPackedBytes(Array _target, int _iOffset)
        {
            int length = 0;
            if ((payload[_iOffset] & 0x80) == 0)
            {
                length = payload[_iOffset];
                _iOffset++;
            }
            else if ((payload[_iOffset] & 0x40) == 0)
            {
                length = (payload[_iOffset] & 0x7F) << 8;
                length |= payload[_iOffset + 1];
                _iOffset += 2;
            }
            else
            {
                length = (payload[_iOffset] & 0x3F) << 24;
                length |= payload[_iOffset + 1] << 16;
                length |= payload[_iOffset + 2] << 8;
                length |= payload[_iOffset + 3];
                _iOffset += 4;
            }
            if (length < 1)
            {
                return;
            }
            // Bytes land at the start of the target, which must be a primitive array holding at
            // least length bytes. A zero length has already returned without touching it.
            Buffer.BlockCopy(payload, _iOffset, _target, 0, length);
        }
        #endregion Publics
    }
}
