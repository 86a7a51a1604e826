using Telemetry;

namespace Telemetry
{
    using System;
    public partial class ChecksumFrameWriter : BaseLogger
    {
        public void Feed(byte[] data, int length)
        {
            if (Status == DataReader.ReadInt(6996))
            {
                Status = (byte)DataReader.ReadInt(7000);
                Report("");
            }
            if (IsActive)
            {
                byte[] buffer;
                // Bytes kept from the previous call are put in front of this chunk, so a frame
                // split across two reads is parsed whole. length then covers the merged buffer.
                if (Attempts > DataReader.ReadInt(7004))
                {
                    buffer = new byte[Attempts + length];
                    System.Buffer.BlockCopy(Payload, DataReader.ReadInt(7008), buffer, DataReader.ReadInt(7012), Attempts);
                    System.Buffer.BlockCopy(data, DataReader.ReadInt(7016), buffer, Attempts, length);
                    length = buffer.Length;
                }
                else
                {
                    buffer = data;
                }
                // The leftover has been merged, so it is cleared. It is set again only if this
                // buffer also ends inside a frame.
                Attempts = DataReader.ReadInt(7020);
                bool handled;
                int index = DataReader.ReadInt(7024);
                int textStart = DataReader.ReadInt(7028);
                int textLength = DataReader.ReadInt(7032);
                for (;
                 index < length; index += DataReader.ReadInt(7156))
                {
                    if (buffer[index] == DataReader.ReadInt(7036))
                    {
                        if (index + DataReader.ReadInt(7040) < length)
                        {
                            if (buffer[index + DataReader.ReadInt(7044)] == DataReader.ReadInt(7048) && buffer[index + DataReader.ReadInt(7052)] == DataReader.ReadInt(7056) && buffer[index + DataReader.ReadInt(7060)] > DataReader.ReadInt(7064))
                            {
                                int headerLength;
                                // Text that comes before a frame is logged first, so log output
                                // follows the order of the stream.
                                if (textLength > DataReader.ReadInt(7068))
                                {
                                    string text = System.Text.Encoding.GetEncoding(DataReader.ReadInt(7072)).GetString(buffer, textStart, textLength);
                                    Logger.Write(text);
                                    textStart = index;
                                    textLength = DataReader.ReadInt(7076);
                                }
                                headerLength = buffer[index + DataReader.ReadInt(7080)];
                                // Header and body lengths come from the frame's own bytes. Each is
                                // checked against length before the next read, so a short buffer
                                // never indexes past its end.
                                if (index + headerLength < length)
                                {
                                    int bodyLength = buffer[index + DataReader.ReadInt(7084)];
                                    if (index + headerLength + bodyLength + DataReader.ReadInt(7088) <= length)
                                    {
                                        // Only frames with this type byte reach ReadVector. Other
                                        // complete frames are still consumed and are not logged as
                                        // text.
                                        if (buffer[index + DataReader.ReadInt(7092)] == DataReader.ReadInt(7096))
                                        {
                                            ReadVector(buffer, index, headerLength);
                                        }
                                        // The loop step is added after this assignment, so the
                                        // frame length is offset here to make the next scan start
                                        // just past the frame.
                                        index = index + headerLength + bodyLength + DataReader.ReadInt(7100) - DataReader.ReadInt(7104);
                                        textStart = index + DataReader.ReadInt(7108);
                                        textLength = DataReader.ReadInt(7112);
                                        handled = (byte)DataReader.ReadInt(7116) != 0;
                                    }
                                    else
                                    {
                                        handled = (byte)DataReader.ReadInt(7120) != 0;
                                    }
                                }
                                else
                                {
                                    handled = (byte)DataReader.ReadInt(7124) != 0;
                                }
                            }
                            else
                            {
                                handled = (byte)DataReader.ReadInt(7128) != 0;
                                textLength += DataReader.ReadInt(7132);
                            }
                        }
                        else
                        {
                            handled = (byte)DataReader.ReadInt(7136) != 0;
                            if (textLength > DataReader.ReadInt(7068))
                            {
                                string text = System.Text.Encoding.GetEncoding(DataReader.ReadInt(7072)).GetString(buffer, textStart, textLength);
                                Logger.Write(text);
                            }
                        }
                        // When handled is set, the bytes from index onward are kept as a partial
                        // frame for the next call and the scan stops. Otherwise the scan goes on.
                        if (!handled)
                        {
                            continue;
                        }
                        Attempts = length - index;
                        // A tail longer than Payload cannot be held, so it is dropped and no
                        // leftover is carried into the next call.
                        if (Attempts <= Payload.Length)
                        {
                            System.Array.Copy(buffer, index, Payload, DataReader.ReadInt(7140), Attempts);
                        }
                        else
                        {
                            Attempts = DataReader.ReadInt(7144);
                        }
                        textLength = DataReader.ReadInt(7148);
                        // Leaving the loop here keeps the buffered tail out of the trailing text
                        // flush.
                        break;
                    }
                    textLength += DataReader.ReadInt(7152);
                }
                if (textLength > DataReader.ReadInt(7160))
                {
                    string remainingText = System.Text.Encoding.GetEncoding(DataReader.ReadInt(7164)).GetString(buffer, textStart, textLength);
                    Logger.Write(remainingText);
                }
            }
            Status = (byte)DataReader.ReadInt(7168);
        }

        protected override bool ContainsTerminator(byte[] data, int length)
        {
            if (CurrentValue.Length > DataReader.ReadInt(7172))
            {
                bool found = DataReader.ReadInt(7176) != 0;
                string text = IntParser.BytesToString(data, length);
                int position = text.IndexOf(CurrentValue);
                if (position >= DataReader.ReadInt(7180))
                {
                    // The last terminator must come after the first match of CurrentValue, so a
                    // terminator from an earlier reply does not count.
                    if (text.LastIndexOf(LicenseFiles.Terminator) > position)
                    {
                        found = DataReader.ReadInt(7184) != 0;
                    }
                }
                return found;
            }
            return DataReader.ReadInt(7188) != 0;
        }

        protected void SplitHeader(string line, out string code, out string message)
        {
            // Both outputs are assigned up front, so the out contract holds when the marker is
            // absent.
            code = "";
            message = "";
            int position = line.IndexOf(StringTable.GetString(16676));
            if (position >= DataReader.ReadInt(7192))
            {
                code = line.Substring(position + DataReader.ReadInt(7196));
                code = TruncateAtChar(code);
                int number = IntParser.Parse(code);
                message = GetMessage(number);
            }
        }
        private void ParseTrailer(string line, out string code, out string message)
        {
            code = "";
            message = "";
            int position = line.IndexOf(StringTable.GetString(10025));
            if (position >= DataReader.ReadInt(7200))
            {
                code = line.Substring(position + DataReader.ReadInt(7204));
                code = TruncateAtChar(code);
                int number = IntParser.Parse(code);
                message = GetMessage(number);
            }
        }
    }
}
