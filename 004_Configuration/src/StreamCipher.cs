/*
 * Encrypts and decrypts text with an RC4-style byte stream cipher. The Key setter builds a
 * 256-entry permutation, and TryTransform XORs the input bytes with a keystream drawn from a copy
 * of that permutation. TryApplyTransform runs the same operation on the previous output to reverse
 * it. The shared state is the keyed table plus the InputText and OutputText strings, so Key is set
 * before transforming and TryApplyTransform follows a TryTransform.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Configuration
{
    public class StreamCipher
    {
        private bool m_bKeep128;
        private bool m_bUnicode;
        private String m_sKey;
        private String m_sAsciiKey;
        /// <summary>
        /// Permutation of 0..255 built by the Key setter; each transform works on a copy of it.
        /// </summary>
        protected Byte[] stateTable;
        private String m_sData;
        private String m_sResult;

        public StreamCipher()
        {
            m_sKey = "";
            m_sAsciiKey = "";
            stateTable = new Byte[StateTableSize];
            m_sData = "";
            m_sResult = "";
            m_bUnicode = true;
            m_bKeep128 = false;
        }

        public static long StateTableSize = 256;

        /// <summary>
        /// Write-only. With true, the default, the forward pass reads UTF-16 and the reverse pass
        /// decodes UTF-16; with false, both directions use Latin-1 at one byte per character.
        /// </summary>
        public bool Unicode
        {
            set { m_bUnicode = value; }
        }

        public bool TryTransform()
        {
            bool bResult = true;

            try
            {
                long i = 0;
                long j = 0;

                Encoding unicode;

                // The forward pass reads UTF-16 at two bytes per char. The reverse pass, with
                // m_bKeep128 set, reads Latin-1, so each char produced by the forward pass maps
                // back to exactly its byte.
                if (m_bUnicode && m_bKeep128 == false)
                    unicode = Encoding.Unicode;
                else
                    unicode = Encoding.GetEncoding(28591);

                Byte[] m_buff = unicode.GetBytes(m_sData);
                Byte[] PasswordBuffer = new Byte[m_buff.Length];
                Byte[] s = new Byte[StateTableSize];

                // Copying leaves stateTable unchanged, so every call, including the reverse pass,
                // regenerates the identical keystream.
                stateTable.CopyTo(s, 0);

                long nOffset;

                // For each byte: step i, add s[i] to j, swap the two entries, then XOR with
                // s[(s[i]+s[j]) % 256]. XOR with the same keystream byte twice restores the
                // original byte.
                for (nOffset = 0; nOffset < m_buff.Length; nOffset++)
                {
                    i = (i + 1) % StateTableSize;
                    j = (j + s[i]) % StateTableSize;

                    byte tmp = s[i]; 
                    s[i] = s[j]; 
                    s[j] = tmp;

                    byte cipher = m_buff[nOffset];
                    byte cipherKey = s[(s[i] + s[j]) % StateTableSize];

                    PasswordBuffer[nOffset] = (Byte)((int)cipher ^ (int)cipherKey);
                }
                
                Encoding tmpstr;

                // Example: the forward pass turns "A" (bytes 41 00) into two Latin-1 chars in
                // 0..255. The reverse pass XORs those two bytes back to 41 00 and decodes them as
                // UTF-16 to "A".
                if (m_bUnicode && m_bKeep128)
                    tmpstr = Encoding.Unicode;
                else
                    tmpstr = Encoding.GetEncoding(28591);

                char[] m_cs = new char[tmpstr.GetCharCount(PasswordBuffer, 0, PasswordBuffer.Length)];
                int numCharsDecoded = tmpstr.GetChars(PasswordBuffer, 0, PasswordBuffer.Length, m_cs, 0);
                m_sResult = new String(m_cs);
            }
            catch (Exception)
            {
                // On any exception OutputText keeps its earlier value and false is returned.
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Decrypts the last output by making it the input and switching the encodings through the
        /// flag. On success the recovered text is in both InputText and OutputText.
        /// </summary>
        public bool TryApplyTransform()
        {
            bool bResult = true;

            try
            {
                m_bKeep128 = true;

                m_sData = m_sResult;
                m_sResult = "";

                bResult = TryTransform();

                if (bResult)
                {
                    m_sData = m_sResult;
                }

                // Resetting the flag makes the next TryTransform encrypt again.
                m_bKeep128 = false;
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        public String Key
        {
            get { return m_sKey; }
            set
            {
                // The table is rebuilt only when the key changes. The key is non-empty, since its
                // length is the modulus for cycling through its characters.
                if (m_sKey != value)
                {
                    m_sKey = value;

                    long key = 0;

                    Encoding ascii = Encoding.ASCII;
                    Encoding unicode = Encoding.Unicode;

                    // Non-ASCII characters are replaced during this conversion, so the schedule
                    // below uses the converted chars rather than the raw key.
                    Byte[] a = Encoding.Convert(unicode, ascii, unicode.GetBytes(m_sKey));
                    char[] m_cs = new char[ascii.GetCharCount(a, 0, a.Length)];
                    int numCharsDecoded = ascii.GetChars(a, 0, a.Length, m_cs, 0);
                    m_sAsciiKey = new String(m_cs);

                    long sPassLength = m_sKey.Length;
                    for (long i = 0; i < StateTableSize; i = i + 1)
                    {
                        stateTable[i] = (Byte)i;
                    }

                    // Key schedule: the index accumulates the table entry plus the key char, mod
                    // 256, and entries i and that index are swapped.
                    for (long i = 0; i < StateTableSize; i = i + 1)
                    {
                        key = (key + (long)stateTable[i] + (long)m_cs[i % sPassLength]) % StateTableSize;

                        Byte temp = stateTable[i];
                        stateTable[i] = stateTable[key];
                        stateTable[key] = temp;
                    }
                }
            }
        }

        public String InputText
        {
            get { return m_sData; }
            set
            {
                if (m_sData != value)
                {
                    m_sData = value;
                }
            }
        }

        public String OutputText
        {
            get { return m_sResult; }
            set
            {
                if (m_sResult != value)
                {
                    m_sResult = value;
                }
            }
        }
    }
}
