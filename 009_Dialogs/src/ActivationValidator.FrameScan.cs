/*
 * Splits a received byte stream into text runs and binary frames, and judges whether a chunk holds
 * a complete marked message. ProcessBuffer joins any bytes kept from the previous call with the
 * new data and scans for frames that start with 0x1C 0x5F 0x01. Text between frames is decoded as
 * ksc5601 and passed to protocol.ParseDelimitedSentences. Frames of type 0x01 go to ReadVector. A
 * frame cut off by the end of the data is saved in Payload through PendingLength for the next
 * call. The field extractors read a number after a key and map it to a label through GetString2.
 */
using System;

namespace Dialogs
{
    public partial class ActivationValidator: SessionChannel
    {
        public void ProcessBuffer(byte[] data, int length)
        {
            if (state == 0x00)
            {
                // state is 0x04 while a call runs and goes back to 0x00 at the end, so
                // NotifyDataReceived("") fires on each call that starts with state 0x00.
                state = 0x04;
                NotifyDataReceived("");
            }

            // When IsReadOnly is false, the data is dropped but state is still reset.
            if (IsReadOnly)
            {
                byte[] buffer;

                if (PendingLength > 0)
                {
                    // For example, PendingLength 3 and length 7 give a 10-byte buffer, with the
                    // saved bytes first.
                    buffer = new byte[PendingLength + length];

                    Buffer.BlockCopy(Payload, 0, buffer, 0, PendingLength);
                    Buffer.BlockCopy(data, 0, buffer, PendingLength, length);

                    length = buffer.Length;
                }
                else
                {
                    buffer = data;
                }

                // The saved tail is now inside buffer, so it is cleared before a new tail may be
                // saved.
                PendingLength = 0;

                bool checkShutdown = false;
                int i = 0;
                // nTextStart and nTextSize mark the run of plain bytes waiting to be decoded.
                int nTextStart = 0, nTextSize = 0;

                for (i = 0; i < length; i += 1)
                {
                    if (buffer[i] == 0x1C)
                    {
                        if (i + 3 < length)
                        {
                            // Any 0x1C that is not followed by this header, with a nonzero type
                            // byte, is counted as text.
                            if (buffer[i + 1] == 0x5F && buffer[i + 2] == 0x01 && buffer[i + 3] > 0x00)
                            {
                                int nLen;

                                // Text before the frame is sent first, so sentences and frames are
                                // handled in stream order.
                                if (nTextSize > 0)
                                {
                                    string Terminalstr = System.Text.Encoding.GetEncoding("ksc5601").GetString(buffer, nTextStart, nTextSize);

                                    protocol.ParseDelimitedSentences(Terminalstr);

                                    nTextStart = i;
                                    nTextSize = 0;
                                }

                                if (i + 5 < length && i + buffer[i + 4] < length)
                                {
                                    nLen = buffer[(i + 4)];

                                    int nState = buffer[i + 5];

                                    // Byte i+4 gives the body length and byte i+5 a trailing
                                    // count. For example, nLen 10 with nState 2 needs i+18 <=
                                    // length.
                                    if (i + nLen + nState + 6 <= length)
                                    {
                                        // Only type 0x01 frames reach ReadVector; other types are
                                        // skipped whole.
                                        if (buffer[i + 3] == 0x01)
                                        {
                                            ReadVector(buffer, i, nLen);
                                        }

                                        // For example, i 2, nLen 4 and nState 1 give i 12, and the
                                        // loop step moves to 13, which is where the next text
                                        // starts.
                                        i = i + nLen + nState + 6 - 1;
                                        nTextStart = i + 1;
                                        nTextSize = 0;
                                        checkShutdown = false;
                                    }
                                    else
                                    {
                                        checkShutdown = true;
                                    }
                                }
                                else
                                {
                                    checkShutdown = true;
                                }
                            }
                            else
                            {
                                checkShutdown = false;

                                nTextSize += 1;
                            }
                        }
                        else
                        {
                            // A 0x1C within the last three bytes may begin a header, so the text
                            // before it is flushed and the tail is saved.
                            checkShutdown = true;
                            if (nTextSize > 0)
                            {
                                string Terminalstr = System.Text.Encoding.GetEncoding("ksc5601").GetString(buffer, nTextStart, nTextSize);

                                protocol.ParseDelimitedSentences(Terminalstr);
                            }
                        }

                        if (!checkShutdown)
                        {
                            continue;
                        }

                        // For example, length 50 with i 46 keeps 4 bytes for the next call.
                        PendingLength = length - i;

                        if (PendingLength <= Payload.Length)
                        {
                            Array.Copy(buffer, i, Payload, 0, PendingLength);
                        }
                        else
                        {
                            // A tail longer than Payload is dropped rather than saved.
                            PendingLength = 0;
                        }

                        // Clearing the count stops the final flush from decoding the text again.
                        nTextSize = 0;

                        break;
                    }
                    else
                    {
                        nTextSize += 1;
                    }
                }

                if (nTextSize > 0)
                {
                    string Terminalstr = System.Text.Encoding.GetEncoding("ksc5601").GetString(buffer, nTextStart, nTextSize);

                    protocol.ParseDelimitedSentences(Terminalstr);
                }
            }

            state = 0x00;
        }

        protected override bool ContainsTerminator(byte[] data, int length)
        {
            // The chunk counts as complete when Marker occurs at least twice, for example "##a##"
            // with Marker "##". An empty Marker always returns true.
            if (Marker.Length > 0)
            {
                bool result = false;
                string sDirString = NumberParser.ToText(data, length);

                int startIdx = sDirString.IndexOf(Marker);

                if (startIdx >= 0)
                {
                    if (sDirString.LastIndexOf(Marker) > startIdx)
                    {
                        result = true;
                    }
                }

                return result;
            }

            return true;
        }

        protected void ExtractMarkedFields(string text, out string value, out string label)
        {
            value = "";
            label = "";

            // The value starts nine characters past the key, which is the key plus one separator.
            // Both outputs stay empty when the key is absent.
            int nPos = text.IndexOf("Study_ID");

            if (nPos >= 0)
            {
                value = text.Substring(nPos + 9);
                value = TrimAtSeparator(value);

                int nIP = NumberParser.ParseInt(value);
                label = GetString2(nIP);
            }
        }

        private void ExtractSecondaryFields(string text, out string value, out string label)
        {
            value = "";
            label = "";

            int nPos = text.IndexOf("Exam_Room");

            if (nPos >= 0)
            {
                // Skips the nine-character key and one separator, like the Study_ID case.
                value = text.Substring(nPos + 10);
                value = TrimAtSeparator(value);

                int nIP = NumberParser.ParseInt(value);
                label = GetString2(nIP);
            }
        }
    }
}
