using System;
using System.Threading;
namespace Telemetry
{
    public partial class ChecksumFrameWriter : BaseLogger
    {
        public override void WriteFlagPair(int value)
        {
            String command = StringTable.GetString(10812) + value.ToString();
            Boolean result = ReadNamedValue(command, DataReader.ReadInt(6092) != 0);
            command = StringTable.GetString(10847) + value.ToString();
            Boolean result2 = ReadNamedValue(command, DataReader.ReadInt(6096) != 0);
        }
        public override void WriteIndexedFlag(int index)
        {
            String command = StringTable.GetString(12313) + index.ToString();
            Boolean result = ReadNamedValue(command, DataReader.ReadInt(6100) != 0);
        }
        public override void WriteScaledValue(double value)
        {
            String command = StringTable.GetString(9534) + (value * DataReader.ReadDouble(6104)).ToString(StringTable.GetString(9579));
            Boolean result = ReadNamedValue(command, DataReader.ReadInt(6112) != 0);
        }
        public override Boolean ReadRecords(Boolean configure, System.Collections.Generic.List<ContactDetails> records, Boolean refresh)
        {
            // The list is emptied and the label reset up front, so every return path, including
            // the early one and a swallowed exception, reports only records gathered by this call.
            records.Clear();
            LabelText = "";
            // When the connection phase matches this value, records come from AppendRecords and no
            // command is sent to the port.
            if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(6116))
            {
                AppendRecords(records);
                return records.Count > DataReader.ReadInt(6320);
            }
            // IsBusy is set before the try so the finally block always resets it, even when a
            // command throws.
            IsBusy = DataReader.ReadInt(6120) != 0;
            try
            {
                RaiseValue(DataReader.ReadInt(6124));
                Boolean success = DataReader.ReadInt(6128) != 0;
                // FinishLoad runs before any setup command, whether or not configure is set.
                if (Enabled)
                {
                    FinishLoad();
                }
                // Setup commands run in a fixed order and each one is sent only while every
                // earlier one succeeded; the first failure skips the rest of the chain.
                if (configure)
                {
                    if (success)
                    {
                        // This first command runs under its own port timeout, which is restored
                        // straight after so later commands use the usual timeout.
                        Port.SetTimeout(DataReader.ReadInt(6132));
                        success = ReadNamedValue(StringTable.GetString(10394), DataReader.ReadInt(6136) != 0);
                        Port.RestoreTimeout();
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10433), DataReader.ReadInt(6140) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10539), DataReader.ReadInt(6144) != 0);
                    }

                    // RaiseValue calls between groups of commands report progress; they run even
                    // after a failure so the reported value still advances.
                    RaiseValue(DataReader.ReadInt(6148));

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11162), DataReader.ReadInt(6152) != 0);
                    }

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10484), DataReader.ReadInt(6156) != 0);
                    }

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10685), DataReader.ReadInt(6160) != 0);
                    }

                    RaiseValue(DataReader.ReadInt(6164));

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10728), DataReader.ReadInt(6168) != 0);
                    }

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(10777), DataReader.ReadInt(6172) != 0);
                    }
                    if (success)
                    {
                        // Only two log rates send an extra command; for any other rate nothing is
                        // sent and success keeps its value.
                        if ((int)ConnectionInfo.LogRate == DataReader.ReadInt(6176))
                        {
                            success = ReadNamedValue(StringTable.GetString(11219), DataReader.ReadInt(6180) != 0);
                        }
                        else if ((int)ConnectionInfo.LogRate == DataReader.ReadInt(6184))
                        {
                            success = ReadNamedValue(StringTable.GetString(11485), DataReader.ReadInt(6188) != 0);
                        }
                    }

                    RaiseValue(DataReader.ReadInt(6192));

                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11270), DataReader.ReadInt(6196) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11577) + ConnectionInfo.Flags2.Corrections.ValueA, DataReader.ReadInt(6200) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11610) + ConnectionInfo.Flags2.Corrections.ValueB, DataReader.ReadInt(6204) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11651) + ConnectionInfo.Flags2.Corrections.ValueC, DataReader.ReadInt(6208) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11733), DataReader.ReadInt(6212) != 0);
                    }

                    if (success)
                    {
                        // The same command string as the earlier step is sent again here, after
                        // the correction values are set.
                        success = ReadNamedValue(StringTable.GetString(10777), DataReader.ReadInt(6216) != 0);
                    }
                    RaiseValue(DataReader.ReadInt(6220));
                    // This step ignores the success chain: it runs whenever the stored key
                    // differs, and its result overwrites success, so it can turn an earlier
                    // failure back into success or the reverse.
                    if (GetStoredKey() != StringTable.GetString(13915))
                    {
                        success = ReadNamedValue(StringTable.GetString(11829), DataReader.ReadInt(6224) != 0);
                        // The pause after this command gives the receiver time before the next
                        // command is sent.
                        System.Threading.Thread.Sleep(DataReader.ReadInt(6228));
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11937) + ConnectionInfo.Flags2.Extra.ValueA, DataReader.ReadInt(6232) != 0);
                    }
                    if (success)
                    {
                        success = ReadNamedValue(StringTable.GetString(11972) + ConnectionInfo.Flags2.Extra.ValueB, DataReader.ReadInt(6236) != 0);
                    }

                    RaiseValue(DataReader.ReadInt(6240));
                }
                // This command is sent whether or not configure is set or earlier steps succeeded,
                // and its result is discarded.
                if (GetStoredCount() == DataReader.ReadInt(6244))
                {
                    Boolean result = ReadNamedValue(StringTable.GetString(11892), DataReader.ReadInt(6248) != 0);
                }
                if (success)
                {
                    RaiseValue(DataReader.ReadInt(6252));
                    // The query gets its own timeout, restored at the end of this block; an
                    // exception before that point skips the restore.
                    Port.SetTimeout(DataReader.ReadInt(6256));
                    CurrentValue = StringTable.GetString(13930);
                    if (Port.TryQuery(StringTable.GetString(13995) + LicenseFiles.DefaultTitle, out String result))
                    {
                        RaiseValue(DataReader.ReadInt(6260));

                        // When the first marker is found, the reply is read as a satellite list;
                        // otherwise it is read as status text for the label.
                        int start = result.IndexOf(StringTable.GetString(14048));
                        if (start >= DataReader.ReadInt(6264))
                        {
                            start = result.IndexOf(StringTable.GetString(14121));
                            if (start >= DataReader.ReadInt(6268))
                            {
                                // The text is cut from the second marker, then up to the end
                                // marker, before splitting into entries.
                                result = result.Substring(start);
                                start = result.IndexOf(StringTable.GetString(14158));
                                if (start >= DataReader.ReadInt(6272))
                                {
                                    result = result.Substring(DataReader.ReadInt(6276), start);

                                    char[] separators = new char[DataReader.ReadInt(6280)];
                                    separators[DataReader.ReadInt(6284)] = (char)DataReader.ReadInt(6288);
                                    separators[DataReader.ReadInt(6292)] = (char)DataReader.ReadInt(6296);
                                    String[] satList = result.Split(separators);
                                    // Entries are read from a start index with a fixed step, so
                                    // only some split fields are passed to ParseLine.
                                    for (int i = DataReader.ReadInt(6300); i < satList.Length; i += DataReader.ReadInt(6304))
                                    {
                                        SerialDeviceBase.ParseLine(records, satList[i]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            string imuStatus;
                            string translatedIMUStatus;
                            ParseStatus(result, out imuStatus, out translatedIMUStatus);
                            // With translated status text the label shows both texts; otherwise it
                            // shows a fixed prefix and the raw status.
                            if (translatedIMUStatus.Length > DataReader.ReadInt(6308))
                            {
                                LabelText = translatedIMUStatus + StringTable.GetString(14187) + imuStatus + StringTable.GetString(14192);
                            }
                            else
                            {
                                LabelText = StringTable.GetString(4045) + imuStatus;
                            }

                        }
                    }

                    RaiseValue(DataReader.ReadInt(6312));
                    CurrentValue = "";
                    Port.RestoreTimeout();
                }
            }
            catch (Exception) { }
            finally
            {
                IsBusy = DataReader.ReadInt(6316) != 0;
            }
            // The result is true only when more records were gathered than this threshold, so an
            // empty list gives false.
            return records.Count > DataReader.ReadInt(6320);
        }
        public override Boolean VerifyState()
        {
            // This default holds when the query fails; otherwise the result depends only on the
            // reply matching the expected text.
            Boolean result = DataReader.ReadInt(6324) != 0;
            string success = "";
            if (ReadNamedValueList(StringTable.GetString(13764), DataReader.ReadInt(6328) != 0, DataReader.ReadInt(6332) != 0, DataReader.ReadInt(6336) != 0, out success))
            {
                result = success == StringTable.GetString(13813);
            }
            return result;
        }
        public override Boolean IsSupported
        {
            get { return DataReader.ReadInt(6340) != 0; }
        }
        public override void ApplyHeader(String label, DateTime time, short code)
        {
            base.ApplyHeader(label, time, code);
            // ApplyHeader runs the base logic first, then resets the committed flag and stores the
            // label.
            IsCommitted = DataReader.ReadInt(6344) != 0;
            Label = label;
        }
        public override String ReadOwnerName()
        {
            String result = "";
            CurrentValue = StringTable.GetString(14195);
            if (Port.TryQuery(StringTable.GetString(14262) + LicenseFiles.DefaultTitle, out String response))
            {
                int index = response.IndexOf(StringTable.GetString(14317));
                if (index >= DataReader.ReadInt(6348))
                {
                    // The part before the marker and a fixed number of characters after its start
                    // are dropped, then the rest is cut at a character by TruncateAtChar; an empty
                    // string comes back when the query fails or the marker is missing.
                    response = response.Substring(index + DataReader.ReadInt(6352));
                    result = TruncateAtChar(response);
                }
            }
            return result;
        }
        public override void WriteStatusCode(short mode)
        {
            String posAidString;
            // Each known mode maps to its own command text; any other value falls back to a
            // default text, so a command is always sent.
            if (mode == DataReader.ReadInt(6356))
            {
                posAidString = StringTable.GetString(10307);
            }
            else if (mode == DataReader.ReadInt(6360))
            {
                posAidString = StringTable.GetString(10312);
            }
            else if (mode == DataReader.ReadInt(6364))
            {
                posAidString = StringTable.GetString(10317);
            }
            else if (mode == DataReader.ReadInt(6368))
            {
                posAidString = StringTable.GetString(14392);
            }
            else if (mode == DataReader.ReadInt(6372))
            {
                posAidString = StringTable.GetString(14399);
            }
            else if (mode == DataReader.ReadInt(6376))
            {
                posAidString = StringTable.GetString(9502);
            }
            else if (mode == DataReader.ReadInt(6380))
            {
                posAidString = StringTable.GetString(9509);
            }
            else if (mode == DataReader.ReadInt(6384))
            {
                posAidString = StringTable.GetString(9518);
            }
            else
            {
                posAidString = StringTable.GetString(9527);
            }

            String command = StringTable.GetString(14406) + posAidString;

            Boolean result = ReadNamedValue(command, DataReader.ReadInt(6388) != 0);
        }
        public override void OpenSession(Boolean commit, String label, out Boolean failed)
        {
            base.OpenSession(commit, label, out failed);
            Label = label;
            IsCommitted = commit;
            // A committed session sends one command and returns, skipping the position-assist
            // setup.
            if (IsCommitted)
            {
                String corrRejString = StringTable.GetString(14461);
                Boolean result = ReadNamedValue(corrRejString, DataReader.ReadInt(6392) != 0);
                return;
            }

            // Position-assist setup runs only when assist is enabled; otherwise the session opens
            // with no commands sent.
            if (ConnectionInfo.Assist.Enabled)
            {
                CheckFileState();
                String posAssistCmd = StringTable.GetString(13554) + label;
                Boolean result2 = ReadNamedValue(posAssistCmd, DataReader.ReadInt(6396) != 0);
                // ExportFolder is passed as the status code, so the assist mode is set from that
                // value.
                WriteStatusCode(ConnectionInfo.Assist.ExportFolder);
                if ((int)Mode == DataReader.ReadInt(6400))
                {
                    posAssistCmd = StringTable.GetString(14514);
                    Boolean ggaResult = ReadNamedValue(posAssistCmd, DataReader.ReadInt(6404) != 0);
                }
                posAssistCmd = StringTable.GetString(13611);
                String resetResult;
                // Only a failure of this last command marks the session failed and closes it
                // through the base class; failures of earlier assist commands are ignored.
                if (!ReadNamedValueList(posAssistCmd, DataReader.ReadInt(6408) != 0, DataReader.ReadInt(6412) != 0, DataReader.ReadInt(6416) != 0, out resetResult))
                {
                    failed = DataReader.ReadInt(6420) != 0;
                    // The base close is called directly so this class's close commands are not
                    // sent for a session that failed to open.
                    base.CloseSession();
                }
            }
        }
        public override void CloseSession()
        {
            // File state is checked only for uncommitted sessions, matching OpenSession, which
            // runs CheckFileState only on the uncommitted path.
            if (!IsCommitted)
            {
                CheckFileState();
            }
            if ((int)Mode == DataReader.ReadInt(6424))
            {
                String pubMsg = StringTable.GetString(11162);
                Boolean gsaResult = ReadNamedValue(pubMsg, DataReader.ReadInt(6428) != 0);
            }
            base.CloseSession();
            // The committed flag and label are cleared after the base close, leaving no session
            // state for the next OpenSession.
            IsCommitted = DataReader.ReadInt(6432) != 0;
            Label = "";
        }
    }
}
