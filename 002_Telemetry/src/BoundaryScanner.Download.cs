using System;
using System.IO;
namespace Telemetry
{
    public partial class BoundaryScanner : BaseLogger
    {
        /// <summary>
        /// Downloads a stored receiver file into targetDirectory under the same name. The first
        /// reply carries the chunk count and the first chunk's payload, and each later chunk is
        /// requested by index. A failed chunk request stops the download, deletes the file and
        /// returns the failure result.
        /// </summary>
        public override bool SaveChunksToFile(string fileName, string targetDirectory, bool useAlternateCommand)
        {
            try
            {
                string command;
                if (useAlternateCommand)
                {
                    command = StringTable.GetString(22031);
                }
                else
                {
                    command = StringTable.GetString(22038);
                }
                // While the download runs, progress goes to IsFinalChunk instead of
                // IsChunkComplete. The finally block swaps them back, so the normal handler
                // returns even if a request or a file write throws.
                Logger2.DataReceived -= new ProgressHandler2(IsChunkComplete);
                Logger2.DataReceived += new ProgressHandler2(IsFinalChunk);
                string[] requestParts = new string[DataReader.ReadInt(10836)];
                requestParts[DataReader.ReadInt(10840)] = StringTable.GetString(22114);
                requestParts[DataReader.ReadInt(10844)] = command;
                requestParts[DataReader.ReadInt(10848)] = StringTable.GetString(13541);
                requestParts[DataReader.ReadInt(10852)] = fileName;
                requestParts[DataReader.ReadInt(10856)] = StringTable.GetString(22153);
                string response;
                byte[] data;
                if (TryParseEntry(string.Concat(requestParts), out response, out data))
                {
                    string header = response;
                    char[] separators = new char[DataReader.ReadInt(10860)];
                    separators[DataReader.ReadInt(10864)] = (char)DataReader.ReadInt(10868);
                    string[] fields = header.Split(separators);
                    // The payload starts right after the chosen header field and the separator
                    // from string 13541. The offset is found by text search in response, yet it
                    // indexes into the byte array data, so the two must line up character for
                    // byte.
                    int dataStart = response.IndexOf(string.Concat(fields[DataReader.ReadInt(10872)], StringTable.GetString(13541))) + string.Concat(fields[DataReader.ReadInt(10876)], StringTable.GetString(13541)).Length;
                    // This is the number of chunks in the file, read from the first reply's
                    // fields.
                    int chunkCount = Convert.ToInt32(fields[DataReader.ReadInt(10880)]);
                    bool chunkFailed = false;
                    using (FileStream stream = new FileStream(Path.Combine(targetDirectory, fileName), (FileMode)DataReader.ReadInt(10884), (FileAccess)DataReader.ReadInt(10888)))
                    {
                        BinaryWriter writer = new BinaryWriter((Stream)stream);
                        // The count of bytes to write comes from a header field, not from
                        // data.Length. A count larger than what follows dataStart makes Write
                        // throw.
                        writer.Write(data, dataStart, Convert.ToInt32(fields[DataReader.ReadInt(10892)]));
                        // The loop bound is inclusive, so chunkCount itself is requested too. A
                        // failed chunk reply stops the loop.
                        for (int chunkIndex = DataReader.ReadInt(10896); chunkIndex <= chunkCount; chunkIndex += DataReader.ReadInt(10964))
                        {
                            object[] chunkRequest = new object[DataReader.ReadInt(10900)];
                            chunkRequest[DataReader.ReadInt(10904)] = StringTable.GetString(22114);
                            chunkRequest[DataReader.ReadInt(10908)] = command;
                            chunkRequest[DataReader.ReadInt(10912)] = StringTable.GetString(13541);
                            chunkRequest[DataReader.ReadInt(10916)] = fileName;
                            chunkRequest[DataReader.ReadInt(10920)] = StringTable.GetString(13541);
                            chunkRequest[DataReader.ReadInt(10924)] = (object)DataReader.ReadInt(10928);
                            chunkRequest[DataReader.ReadInt(10932)] = StringTable.GetString(13541);
                            chunkRequest[DataReader.ReadInt(10936)] = chunkIndex.ToString();
                            // Each chunk reply is parsed the same way as the first, and dataStart
                            // and fields are overwritten on every pass.
                            if (TryParseEntry(string.Concat(chunkRequest), out response, out data))
                            {
                                string chunkHeader = response;
                                char[] chunkSeparators = new char[DataReader.ReadInt(10940)];
                                chunkSeparators[DataReader.ReadInt(10944)] = (char)DataReader.ReadInt(10948);
                                fields = chunkHeader.Split(chunkSeparators);
                                dataStart = response.IndexOf(string.Concat(fields[DataReader.ReadInt(10952)], StringTable.GetString(13541))) + string.Concat(fields[DataReader.ReadInt(10956)], StringTable.GetString(13541)).Length;
                                writer.Write(data, dataStart, Convert.ToInt32(fields[DataReader.ReadInt(10960)]));
                            }
                            else
                            {
                                chunkFailed = true;
                                break;
                            }
                        }
                        // The using block closes the stream as well. The explicit Close calls make
                        // sure the writer is flushed before the stream is disposed.
                        writer.Close();
                        stream.Close();
                    }
                    // A failed chunk request leaves no partial file behind.
                    if (chunkFailed)
                    {
                        File.Delete(Path.Combine(targetDirectory, fileName));
                        return DataReader.ReadInt(10972) != 0;
                    }
                    return DataReader.ReadInt(10968) != 0;
                }
                return DataReader.ReadInt(10972) != 0;
            }
            finally
            {
                Logger2.DataReceived -= new ProgressHandler2(IsFinalChunk);
                Logger2.DataReceived += new ProgressHandler2(IsChunkComplete);
            }
        }
        /// <summary>
        /// Starts from the base class result and then asks the receiver for its status. An open
        /// session is reset first and reopened afterwards, so the status query is not mixed with
        /// streamed output.
        /// </summary>
        public override bool TryReadLengthAndOffset(out long length, out long offset)
        {
            bool result = base.TryReadLengthAndOffset(out length, out offset);
            bool wasOpen = isOpen;
            if (isOpen)
            {
                ResetSession();
            }
            string response;
            if (TryParseEntry(StringTable.GetString(22168), out response))
            {
                string text = response;
                char[] separators = new char[DataReader.ReadInt(10976)];
                separators[DataReader.ReadInt(10980)] = (char)DataReader.ReadInt(10984);
                string[] fields = text.Split(separators);
                // The field check only covers the index that mask is read from. The fields read
                // later at index and index + offset are not bounds-checked, so a short reply can
                // throw.
                if (fields.Length > DataReader.ReadInt(10988))
                {
                    // The mask says which optional groups appear in the reply. Each group that is
                    // present moves index forward past its fields, so the tests must keep this
                    // order.
                    int mask = IntParser.Parse(fields[DataReader.ReadInt(10992)]);
                    int index = DataReader.ReadInt(10996);
                    if ((mask & DataReader.ReadInt(11000)) == DataReader.ReadInt(11004))
                    {
                        index += DataReader.ReadInt(11008);
                    }
                    if ((mask & DataReader.ReadInt(11012)) == DataReader.ReadInt(11016))
                    {
                        index += DataReader.ReadInt(11020);
                    }
                    if ((mask & DataReader.ReadInt(11024)) == DataReader.ReadInt(11028))
                    {
                        // length and offset are computed in long after scaling, so large counts do
                        // not overflow int. offset is length minus the scaled second field.
                        length = (long)IntParser.Parse(fields[index]) * (long)DataReader.ReadInt(11032);
                        offset = length - (long)IntParser.Parse(fields[index + DataReader.ReadInt(11036)]) * (long)DataReader.ReadInt(11040);
                        index += DataReader.ReadInt(11044);
                        result = DataReader.ReadInt(11048) != 0;
                    }
                    if ((mask & DataReader.ReadInt(11052)) == DataReader.ReadInt(11056))
                    {
                        index += DataReader.ReadInt(11060);
                    }
                    if ((mask & DataReader.ReadInt(11064)) == DataReader.ReadInt(11068))
                    {
                        index += DataReader.ReadInt(11072);
                    }
                }
            }
            // The session is reopened only if it was open on entry. A status query that fails
            // still restores it.
            if (wasOpen)
            {
                SendRequest((CorrectionFlags)DataReader.ReadInt(11076));
            }
            return result;
        }
        public override bool SupportsRangeRequests { get { return DataReader.ReadInt(11080) != 0; } }
        public override void InitializeTransfer()
        {
            VerifyState();
            ResetSession();
            if (ShouldInitialize)
            {
                Initialize();
            }
            if (ShouldDisconnect)
            {
                Disconnect();
            }
            if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(11084) || (int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(11088))
            {
                if (ConnectionInfo.Flags2.Extra.Code == 0)
                {
                    Prepare();
                }
            }
            ProcessSingleEntry(StringTable.GetString(22201));
        }
        protected bool ProcessSingleEntry(string entry)
        {
            // The prefix is built from part of the entry text and is used later to find this
            // command's echo in the reply. No suffix is expected here.
            currentPrefix = string.Concat(StringTable.GetString(22226), entry.Substring(DataReader.ReadInt(11092), DataReader.ReadInt(11096)));
            currentSuffix = "";
            string response;
            return ReadEntryContent(entry, DataReader.ReadInt(11100) != 0, DataReader.ReadInt(11104) != 0, out response);
        }
        protected bool TryParseEntry(string entry)
        {
            currentPrefix = string.Concat(StringTable.GetString(22249), entry.Substring(DataReader.ReadInt(11108), DataReader.ReadInt(11112)));
            currentSuffix = string.Concat(StringTable.GetString(22226), entry.Substring(DataReader.ReadInt(11116), DataReader.ReadInt(11120)));
            string response;
            return ReadEntryContent(entry, DataReader.ReadInt(11124) != 0, DataReader.ReadInt(11128) != 0, out response);
        }
        protected bool TryParseEntry(string entry, out string response)
        {
            currentPrefix = string.Concat(StringTable.GetString(22249), entry.Substring(DataReader.ReadInt(11132), DataReader.ReadInt(11136)));
            currentSuffix = string.Concat(StringTable.GetString(22226), entry.Substring(DataReader.ReadInt(11140), DataReader.ReadInt(11144)));
            return ReadEntryContent(entry, DataReader.ReadInt(11148) != 0, DataReader.ReadInt(11152) != 0, out response);
        }
        protected bool TryParseEntry(string entry, out string response, out byte[] data)
        {
            currentPrefix = string.Concat(StringTable.GetString(22249), entry.Substring(DataReader.ReadInt(11156), DataReader.ReadInt(11160)));
            currentSuffix = string.Concat(StringTable.GetString(22226), entry.Substring(DataReader.ReadInt(11164), DataReader.ReadInt(11168)));
            return LoadValue(entry, DataReader.ReadInt(11172) != 0, DataReader.ReadInt(11176) != 0, out response, out data);
        }
        private bool ReadEntryWithoutOutput(string entry)
        {
            currentPrefix = string.Concat(StringTable.GetString(22226), entry.Substring(DataReader.ReadInt(11180), DataReader.ReadInt(11184)));
            currentSuffix = "";
            string response;
            return ReadEntryContent(entry, DataReader.ReadInt(11188) != 0, DataReader.ReadInt(11192) != 0, out response);
        }
        private bool ReadEntryContent(string entry, bool expectResponse)
        {
            string response;
            return ReadEntryContent(entry, expectResponse, DataReader.ReadInt(11196) != 0, out response);
        }
        /// <summary>
        /// Sends the entry followed by the separator from string 22264, its checksum and a line
        /// end. When expectResponse is false, the command is sent without reading anything,
        /// response is empty, and the result is a fixed constant.
        /// </summary>
        private bool ReadEntryContent(string entry, bool expectResponse, bool waitForReply, out string response)
        {
            bool result = DataReader.ReadInt(11200) != 0;
            if (expectResponse)
            {
                if (Logger2.SendCommand(string.Concat(entry, StringTable.GetString(22264), ComputeChecksum(entry), LicenseFiles.LineEnd), out response))
                {
                    // Any log line in the reply, taken from the last occurrence of its marker up
                    // to the line end, is passed to Logger before the reply is trimmed.
                    int position = response.LastIndexOf(StringTable.GetString(22267));
                    if (position >= DataReader.ReadInt(11204))
                    {
                        string logText = response.Substring(position);
                        position = logText.IndexOf(LicenseFiles.LineEnd);
                        if (position >= DataReader.ReadInt(11208))
                        {
                            logText = logText.Substring(DataReader.ReadInt(11212), position + DataReader.ReadInt(11216));
                            Logger.Log(logText);
                        }
                    }
                    // A reply that carries the marker from string 22288 is trimmed to start there,
                    // and all line ends are removed. The result is then taken from the characters
                    // just before the terminator character.
                    position = response.IndexOf(StringTable.GetString(22288));
                    if (position >= DataReader.ReadInt(11220))
                    {
                        response = response.Substring(position);
                        response = response.Replace(LicenseFiles.LineEnd, "");
                        position = response.IndexOf((char)DataReader.ReadInt(11224));
                        if (position > DataReader.ReadInt(11228))
                        {
                            result = (response[position - DataReader.ReadInt(11232)] != DataReader.ReadInt(11236) ? DataReader.ReadInt(11248) : response[position - DataReader.ReadInt(11240)] == DataReader.ReadInt(11244) ? 1 : 0) != 0;
                            // Keeps only the text before the terminator.
                            response = response.Substring(DataReader.ReadInt(11252), position);
                        }
                    }
                    else
                    {
                        // Without that marker, the reply is found by currentPrefix, so the
                        // TryParseEntry and ProcessSingleEntry overloads must set the prefix
                        // before this is called. Finding the prefix alone sets the result from the
                        // constant.
                        position = response.IndexOf(currentPrefix);
                        if (position >= DataReader.ReadInt(11256))
                        {
                            response = response.Substring(position);
                            position = response.IndexOf((char)DataReader.ReadInt(11260));
                            if (position >= DataReader.ReadInt(11264))
                            {
                                response = response.Substring(DataReader.ReadInt(11268), position);
                            }
                            result = DataReader.ReadInt(11272) != 0;
                        }
                    }
                }
            }
            else
            {
                response = "";
                Logger2.SendCommand(string.Concat(entry, StringTable.GetString(22264), ComputeChecksum(entry), LicenseFiles.LineEnd));
                result = DataReader.ReadInt(11276) != 0;
            }
            return result;
        }
    }
}
