namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// Runs the base write first, then sends one telegram for each nonzero field of the header.
        /// The order of the telegrams follows the order of the checks below.
        /// </summary>
        public override void WriteFrame(RecordHeader uart)
        {
            base.WriteFrame(uart);

            string lstrUom, lstrSpare;

            // The unit label depends on the header version and is reused as part of every field
            // telegram.
            if (uart.Version == 0)
            {
                lstrUom = StringTable.GetString(9910);
            }
            else
            {
                lstrUom = StringTable.GetString(16441);
            }

            // These two telegrams are sent unconditionally, before any field-specific ones.
            bool lbReportLocked_115200 = ParseResponse(StringTable.GetString(16444));
            bool lbReportLocked_115100 = ParseResponse(StringTable.GetString(16473));

            // The action text is chosen from DataLength only for version zero. Lengths that match
            // none of the configured values use the last label.
            if (uart.Version == 0)
            {
                string lstrActionText;
                if (uart.DataLength == ValueTable.GetValue(20184))
                {
                    lstrActionText = StringTable.GetString(16502);
                }
                else if (uart.DataLength == ValueTable.GetValue(20188))
                {
                    lstrActionText = StringTable.GetString(16505);
                }
                else if (uart.DataLength == ValueTable.GetValue(20192))
                {
                    lstrActionText = StringTable.GetString(16508);
                }
                else if (uart.DataLength == ValueTable.GetValue(20196))
                {
                    lstrActionText = StringTable.GetString(16511);
                }
                else
                {
                    lstrActionText = StringTable.GetString(16514);
                }

                bool lbActionOK = ParseResponse(StringTable.GetString(16519) + lstrActionText + StringTable.GetString(16562));
            }

            // Zero fields are skipped entirely, so a header with no nonzero fields sends no field
            // telegrams.
            if (uart.Flags != 0)
            {
                lstrSpare = GetCodeText(uart.Flags);

                bool lbOK = HandleReply(StringTable.GetString(16579) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.Reserved != 0)
            {
                lstrSpare = GetCodeText(uart.Reserved);

                HandleReply(StringTable.GetString(16602) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.Channels != 0)
            {
                lstrSpare = GetCodeText(uart.Channels);
                bool lbOK = HandleReply(StringTable.GetString(16625) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.SampleRate != 0)
            {
                lstrSpare = GetCodeText(uart.SampleRate);

                bool lbOK = HandleReply(StringTable.GetString(16648) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.BitsPerSample != 0)
            {
                lstrSpare = GetCodeText(uart.BitsPerSample);

                bool lbOK = HandleReply(StringTable.GetString(16671) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.Format != 0)
            {
                lstrSpare = GetCodeText(uart.Format);
                bool lbOK = HandleReply(StringTable.GetString(16694) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.Padding != 0)
            {
                lstrSpare = GetCodeText(uart.Padding);

                bool lbOK = HandleReply(StringTable.GetString(16717) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }

            if (uart.Checksum != 0)
            {
                lstrSpare = GetCodeText(uart.Checksum);

                bool lbOK = HandleReply(StringTable.GetString(16740) + lstrUom +
                    StringTable.GetString(9724) + lstrSpare);
            }
        }

        /// <summary>
        /// Maps a device field code to a label. Zero gives an empty label, and unmatched codes fall
        /// back to the same label as the first match.
        /// </summary>
        private string GetCodeText(short lrReportID)
        {
            if (lrReportID == 0) return "";
            if (lrReportID == ValueTable.GetValue(20200))
            {
                return StringTable.GetString(16763);
            }
            if (lrReportID == ValueTable.GetValue(20204))
            {
                return StringTable.GetString(16441);
            }
            if (lrReportID == ValueTable.GetValue(20208))
            {
                return StringTable.GetString(16508);
            }
            if (lrReportID == ValueTable.GetValue(20212))
            {
                return StringTable.GetString(16514);
            }
            if (lrReportID == ValueTable.GetValue(20216))
            {
                return StringTable.GetString(16766);
            }
            if (lrReportID == ValueTable.GetValue(20220))
            {
                return StringTable.GetString(9926);
            }

            // These two codes map to their labels only when Metadata differs from the given value.
            // Otherwise they fall through to the default label.
            if (lrReportID == ValueTable.GetValue(20224) && (int)Metadata != ValueTable.GetValue(20228))
            {
                return StringTable.GetString(9910);
            }

            if (lrReportID == ValueTable.GetValue(20232) && (int)Metadata != ValueTable.GetValue(20236))
            {
                return StringTable.GetString(16769);
            }
            return StringTable.GetString(16763);
        }

        protected bool ParseResponse(string lstrReportID)
        {
            // Version2 holds the prefix that the terminator checks search the incoming bytes for.
            // It must be set before DecodeMessage sends. Substring throws if the report ID is
            // shorter than the configured slice.
            Version2 = StringTable.GetString(9653) + lstrReportID.Substring(ValueTable.GetValue(20240), ValueTable.GetValue(20244));
            // Signature is cleared so that a second pass of the terminator loop cannot match text
            // left from a previous telegram.
            Signature = "";
            string lstrOut;
            return DecodeMessage(lstrReportID, ValueTable.GetValue(20248) != 0, ValueTable.GetValue(20252) != 0, out lstrOut);
        }

        protected bool ParseResponse(string lstrReportID, out string lstrData)
        {
            Version2 = StringTable.GetString(9653) + lstrReportID.Substring(ValueTable.GetValue(20256), ValueTable.GetValue(20260));
            Signature = "";
            return DecodeMessage(lstrReportID, ValueTable.GetValue(20264) != 0, ValueTable.GetValue(20268) != 0, out lstrData);
        }

        private bool HandleReply(string lstrReportID)
        {
            Version2 = StringTable.GetString(9653) + lstrReportID.Substring(ValueTable.GetValue(20272), ValueTable.GetValue(20276));
            Signature = "";
            string lstrOut;
            return DecodeMessage(lstrReportID, ValueTable.GetValue(20280) != 0,
                ValueTable.GetValue(20284) != 0, out lstrOut);
        }

        /// <summary>
        /// Sends one framed telegram and extracts the reply text. When lbSendToCARIS is false
        /// nothing is sent, lstrReportData stays empty and the initial lbOut value is returned.
        /// </summary>
        private bool DecodeMessage(string lstrReportID, bool lbSendToCARIS, bool lbDiscardCtrlChars, out string lstrReportData)
        {
            byte[] lbytReportID = System.Text.Encoding.ASCII.GetBytes(lstrReportID);
            bool lbOut = ValueTable.GetValue(20288) != 0;
            lstrReportData = "";

            if (lbSendToCARIS)
            {
                OnMessageLogged("", ValueTable.GetValue(20292) != 0);

                byte[] lbtext = ComputeChecksum(lbytReportID, ValueTable.GetValue(20296) != 0);
                byte[] lbIECHeader = System.Text.Encoding.ASCII.GetBytes(StringTable.GetString(9676));

                byte[] lbIECFooter = System.Text.Encoding.ASCII.GetBytes(Separators.Delimiter);
                // The frame is the report ID, then the header, then the payload, then the
                // delimiter. The terminator checks look for the delimiter after the echoed prefix,
                // so it must stay last.
                byte[] lmbtext = System.Linq.Enumerable.ToArray<byte>(System.Linq.Enumerable.Concat<byte>(System.Linq.Enumerable.Concat<byte>(System.Linq.Enumerable.Concat<byte>(lbytReportID, lbIECHeader), lbtext), lbIECFooter));
                if (Log.TrySend(lmbtext, ref lstrReportData))
                {

                    lbOut = ValueTable.GetValue(20300) != 0;
                    OnWarningRaised(lstrReportData, ValueTable.GetValue(20304) != 0);

                    int lnIndex = lstrReportData.LastIndexOf(StringTable.GetString(9679));
                    if (lnIndex >= ValueTable.GetValue(20308))
                    {
                        string lstrTemp = lstrReportData.Substring(lnIndex);
                        lnIndex = lstrTemp.IndexOf(Separators.Delimiter);
                        if (lnIndex >= ValueTable.GetValue(20312))
                        {
                            lstrTemp = lstrTemp.Substring(ValueTable.GetValue(20316), lnIndex + ValueTable.GetValue(20320));
                        }
                    }

                    // One reply shape is cut at its marker and its status is read from characters
                    // just before a fixed separator. The other shape falls back to searching for
                    // the echoed prefix stored in Version2.
                    lnIndex = lstrReportData.IndexOf(StringTable.GetString(9700));

                    if (lnIndex >= ValueTable.GetValue(20324))
                    {
                        lstrReportData = lstrReportData.Substring(lnIndex);
                        // Delimiters are removed before the separator search, so the index refers
                        // to the text without them.
                        lstrReportData = lstrReportData.Replace(Separators.Delimiter, "");

                        lnIndex = lstrReportData.IndexOf((char)ValueTable.GetValue(20328));
                        if (lnIndex > ValueTable.GetValue(20332))
                        {
                            // The status is read from characters at fixed offsets before the
                            // separator. The separator index must exceed the lower bound so that
                            // these offsets stay inside the string.
                            lbOut = lstrReportData[lnIndex - ValueTable.GetValue(20336)] == ValueTable.GetValue(20340)
                                ? lstrReportData[lnIndex - ValueTable.GetValue(20344)] == ValueTable.GetValue(20348)
                                : ValueTable.GetValue(20352) != 0;
                            // The text is trimmed after the status is read, because the read uses
                            // indexes into the untrimmed string.
                            lstrReportData = lstrReportData.Substring(ValueTable.GetValue(20356), lnIndex);
                        }
                    }
                    else
                    {
                        // Version2 is set by the ParseResponse and HandleReply callers just before
                        // the send. Calling this method directly leaves Version2 from an earlier
                        // telegram.
                        lnIndex = lstrReportData.IndexOf(Version2);
                        if (lnIndex >= ValueTable.GetValue(20360))
                        {
                            lstrReportData = lstrReportData.Substring(lnIndex);

                            lnIndex = lstrReportData.IndexOf((char)ValueTable.GetValue(20364));
                            if (lnIndex >= ValueTable.GetValue(20368))
                            {
                                lstrReportData = lstrReportData.Substring(ValueTable.GetValue(20372), lnIndex);
                            }

                            // Finding the echoed prefix alone decides the result here; no status
                            // characters are inspected.
                            lbOut = ValueTable.GetValue(20376) != 0;
                        }
                    }
                }
            }
            return lbOut;
        }

        /// <summary>
        /// Reports whether the buffered bytes hold the expected prefix followed later by a
        /// delimiter. With no prefix set, the configured default is returned without scanning.
        /// </summary>
        protected override bool ContainsTerminator(byte[] lbReport, int nn)
        {
            if (Version2.Length > ValueTable.GetValue(20380))
            {
                bool lbFound = ValueTable.GetValue(20384) != 0;
                string lstrReport = NumberParser.ToText(lbReport, nn);
                int n;
                int m = ValueTable.GetValue(20388);
                string lstrTemp = Version2;
                // The first pass searches for Version2. A second pass with Signature happens only
                // when m starts at zero, and the increment then ends the loop.
                while (lstrTemp.Length > ValueTable.GetValue(20404))
                {
                    n = lstrReport.IndexOf(lstrTemp);
                    if (n >= ValueTable.GetValue(20392))
                    {
                        // LastIndexOf is used so that a delimiter inside the echoed command before
                        // the prefix does not count as the end of the reply.
                        if (lstrReport.LastIndexOf(Separators.Delimiter) > n)
                        {
                            lbFound = ValueTable.GetValue(20396) != 0;
                            break;
                        }
                    }
                    if (m != 0) break;
                    lstrTemp = Signature;
                    m = m + ValueTable.GetValue(20400);
                }
                return lbFound;
            }
            return ValueTable.GetValue(20408) != 0;
        }

        /// <summary>
        /// Same search as ContainsTerminator, but once a terminator is found the character at a
        /// fixed offset before the last delimiter picks which result is returned.
        /// </summary>
        private bool IsTerminated(byte[] lbReport, int nn)
        {
            if (Version2.Length > ValueTable.GetValue(20412))
            {
                bool lbFound = ValueTable.GetValue(20416) != 0;
                string lstrReport = NumberParser.ToText(lbReport, nn);
                int n;
                int m = ValueTable.GetValue(20420);
                string lstrTemp = Version2;
                while (lstrTemp.Length > ValueTable.GetValue(20448))
                {
                    n = lstrReport.IndexOf(lstrTemp);
                    if (n >= ValueTable.GetValue(20424))
                    {
                        int n2 = lstrReport.LastIndexOf(Separators.Delimiter);
                        if (n2 > n)
                        {
                            // n2 is greater than n, which is at least zero, but the offset must
                            // not reach past the start of the string.
                            if (lstrReport[n2 - ValueTable.GetValue(20428)] == ValueTable.GetValue(20432))
                            {
                                lbFound = ValueTable.GetValue(20436) != 0;
                                break;
                            }
                            else
                            {
                                lbFound = ValueTable.GetValue(20440) != 0;
                                break;
                            }
                        }
                    }
                    if (m != 0) break;
                    lstrTemp = Signature;
                    m += ValueTable.GetValue(20444);
                }
                return lbFound;
            }
            return ValueTable.GetValue(20452) != 0;
        }

        /// <summary>
        /// Moves state out of its initial value once, raising an empty data notification, then
        /// records the received text.
        /// </summary>
        protected override void ProcessData(byte[] lbReport, int nn)
        {
            if (state == ValueTable.GetValue(20456))
            {
                state = (byte)ValueTable.GetValue(20460);
                NotifyDataReceived("");
            }

            // Decoding may yield a string whose length differs from the byte count; the length
            // check below trims it back to nn characters.
            string lstrRep = System.Text.Encoding.GetEncoding(ValueTable.GetValue(20464)).GetString(lbReport, ValueTable.GetValue(20468), nn);

            if (lstrRep.Length > nn)
            {
                lstrRep = lstrRep.Substring(ValueTable.GetValue(20472), nn);
            }

            // Text is appended to the protocol only while IsReadOnly or isBusy is set. Otherwise
            // the received data is dropped.
            if (IsReadOnly || isBusy)
            {
                protocol.ParseDelimitedSentences(lstrRep);
            }

            // The state is reset after every call, whether or not the text was appended.
            state = (byte)ValueTable.GetValue(20476);
        }

        /// <summary>
        /// Translates a device status code into errorCode. The first match wins, and anything
        /// unmatched gets the final default.
        /// </summary>
        public override void SetStatusCode(short code)
        {
            if (code == ValueTable.GetValue(20480))
            {
                errorCode = (short)ValueTable.GetValue(20484);
                return;
            }

            if (code == ValueTable.GetValue(20488))
            {
                errorCode = (short)ValueTable.GetValue(20492);
                return;
            }

            if (code == ValueTable.GetValue(20496))
            {
                errorCode = (short)ValueTable.GetValue(20500);
                return;
            }

            if (code == ValueTable.GetValue(20504))
            {
                errorCode = (short)ValueTable.GetValue(20508);
                return;
            }
            if (code == ValueTable.GetValue(20512))
            {
                errorCode = (short)ValueTable.GetValue(20516);
                return;
            }

            if (code == ValueTable.GetValue(20520))
            {
                errorCode = (short)ValueTable.GetValue(20524);
                return;
            }

            // These two codes are mapped only when Transport differs from the given value.
            // Otherwise they fall through to the default code.
            if (code == ValueTable.GetValue(20528))
            {
                if ((int)Transport != ValueTable.GetValue(20532))
                {
                    errorCode = (short)ValueTable.GetValue(20536);
                    return;
                }
            }

            if (code == ValueTable.GetValue(20540))
            {
                if ((int)Transport != ValueTable.GetValue(20544))
                {
                    errorCode = (short)ValueTable.GetValue(20548);
                    return;
                }
            }

            errorCode = (short)ValueTable.GetValue(20552);
        }
    }
}
