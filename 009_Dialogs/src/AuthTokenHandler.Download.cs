/*
 * Downloads a file over a command channel in blocks and drives session open and close steps.
 * DownloadFile sends a first request and reads a separator-split text header to find where binary
 * data starts in the reply, how long it is and how many blocks follow. It writes that data, then
 * asks for each further block by number, writing each chunk and reporting progress with an
 * estimated time left. While it runs, Log.ErrorReceived is moved from ContainsTerminator to
 * IsTerminated and moved back in a finally block. TryParseRange reads byte counts from a flagged
 * status reply, and the open, close and flush hooks branch on Schedule.CurrentClient.Context.
 */
using System;
using System.Threading;
using System.IO;

namespace Dialogs {
    public partial class AuthTokenHandler : SessionChannel {

        public override bool DownloadFile(string cmdPrefix, string fileName, bool showErrorMessages, ProgressHandler progressChangedEventHandler) {
            LoadSettings();
            try {
                // IsHidden is reset here and checked before each block request; once it is true
                // the loop stops and the partly written file is deleted.
                IsHidden = ValueTable.GetInteger(20988) != 0;
                string ext;
                if (showErrorMessages) {
                    ext = StringTable.Get(16874);
                } else {
                    ext = StringTable.Get(16881);
                }
                // The terminator handler is removed before IsTerminated is added, so only one of
                // the two is attached during the transfer; the finally block reverses this.
                Log.ErrorReceived -= new ErrorReceivedHandler(ContainsTerminator);
                Log.ErrorReceived += new ErrorReceivedHandler(IsTerminated);
                // Both the array size and each slot index come from ValueTable, so the request
                // text is built from the same parts in table order.
                string[] commandParts = new string[ValueTable.GetInteger(20992)];
                commandParts[ValueTable.GetInteger(20996)] = StringTable.Get(17027);
                commandParts[ValueTable.GetInteger(21000)] = ext;
                commandParts[ValueTable.GetInteger(21004)] = StringTable.Get(9724);
                commandParts[ValueTable.GetInteger(21008)] = cmdPrefix;
                commandParts[ValueTable.GetInteger(21012)] = StringTable.Get(9724);
                commandParts[ValueTable.GetInteger(21016)] = ValueTable.GetInteger(21020).ToString();
                commandParts[ValueTable.GetInteger(21024)] = StringTable.Get(17066);
                string response;
                byte[] responseBytes;
                if (SendCommand(String.Concat(commandParts), out response, out responseBytes)) {
                    string responseText = response;
                    char[] separator = new char[ValueTable.GetInteger(21028)];
                    separator[ValueTable.GetInteger(21032)] = (char)ValueTable.GetInteger(21036);
                    string[] fields = responseText.Split(separator);
                    // The data offset is the position of the first header field plus separator,
                    // plus the length of another header field plus separator. That position is
                    // found in the text reply but used as an index into responseBytes, so the two
                    // forms must line up character for byte.
                    int dataOffset = response.IndexOf(String.Concat(fields[ValueTable.GetInteger(21040)], StringTable.Get(9724))) + (String.Concat(fields[ValueTable.GetInteger(21044)], StringTable.Get(9724))).Length;
                    // blockCount is the loop's inclusive upper bound. A non-numeric field throws
                    // FormatException out of the method, and the finally block still restores the
                    // handlers.
                    int blockCount = Convert.ToInt32(fields[ValueTable.GetInteger(21048)]);
                    bool blockFailed = false;
                    using (FileStream fileStream = new FileStream(fileName, (FileMode)ValueTable.GetInteger(21052), (FileAccess)ValueTable.GetInteger(21056))) {
                        // Each block number times this factor gives the progress value, so
                        // progress grows in step with the share of blocks done.
                        double progressFactor = ValueTable.GetDouble(21060) / (double)blockCount;
                        int lastProgress = ValueTable.GetInteger(21068);
                        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
                        // The chunk length is read from a header field and not from the reply
                        // length, so any bytes after the chunk are not written.
                        binaryWriter.Write(responseBytes, dataOffset, Convert.ToInt32(fields[ValueTable.GetInteger(21072)]));
                        DateTime startTime = DateTime.Now;
                        int blocksDone = ValueTable.GetInteger(21076);
                        int minutes;
                        int secondsLeft;
                        // Stays null until enough blocks have been timed; until then progress text
                        // is cmdPrefix with no time estimate.
                        double? msPerBlock = null;
                        // The loop runs up to and including blockCount, with start and step taken
                        // from ValueTable.
                        for (int i = ValueTable.GetInteger(21080); i <= blockCount; i += ValueTable.GetInteger(21224)) {
                            if (IsHidden) {
                                break;
                            }
                            string[] blockCommandParts = new string[ValueTable.GetInteger(21084)];
                            blockCommandParts[ValueTable.GetInteger(21088)] = StringTable.Get(17027);
                            blockCommandParts[ValueTable.GetInteger(21092)] = ext;
                            blockCommandParts[ValueTable.GetInteger(21096)] = StringTable.Get(9724);
                            blockCommandParts[ValueTable.GetInteger(21100)] = cmdPrefix;
                            blockCommandParts[ValueTable.GetInteger(21104)] = StringTable.Get(9724);
                            blockCommandParts[ValueTable.GetInteger(21108)] = ValueTable.GetInteger(21112).ToString();
                            blockCommandParts[ValueTable.GetInteger(21116)] = StringTable.Get(9724);
                            // The block number is the last part of the request, so each block is
                            // asked for by number.
                            blockCommandParts[ValueTable.GetInteger(21120)] = i.ToString();
                            // If a block request fails, the loop stops and the download is
                            // reported as failed.
                            if (SendCommand(String.Concat(blockCommandParts), out response, out responseBytes)) {
                                string blockResponse = response;
                                char[] separator2 = new char[ValueTable.GetInteger(21124)];
                                separator2[ValueTable.GetInteger(21128)] = (char)ValueTable.GetInteger(21132);
                                fields = blockResponse.Split(separator2);
                                string header = String.Concat(fields[ValueTable.GetInteger(21136)], StringTable.Get(9724), fields[ValueTable.GetInteger(21140)], StringTable.Get(9724));
                                // The header is the first two fields with separators, so the data
                                // begins just after it; the same position rule as the first reply
                                // applies.
                                dataOffset = response.IndexOf(header) + header.Length;
                                binaryWriter.Write(responseBytes, dataOffset, Convert.ToInt32(fields[ValueTable.GetInteger(21144)]));
                            } else {
                                blockFailed = true;
                                break;
                            }
                            blocksDone += ValueTable.GetInteger(21148);
                            // The speed is measured only once, when blocksDone reaches the table
                            // count; later blocks reuse that figure.
                            if (blocksDone == ValueTable.GetInteger(21152)) {
                                double totalMilliseconds = (DateTime.Now - startTime).TotalMilliseconds;
                                msPerBlock = new double?(totalMilliseconds / ValueTable.GetDouble(21156));
                            }
                            if (progressChangedEventHandler != null) {
                                int progress = (int)Math.Round((double)i * progressFactor);
                                // Progress is reported only when the rounded value grows, so the
                                // handler is not called again for a value it already got.
                                if (progress > lastProgress) {
                                    string progressText = cmdPrefix;
                                    if (msPerBlock != null) {
                                        // Blocks left times msPerBlock, divided by a table value
                                        // and rounded, gives the secondsLeft used in the text
                                        // below.
                                        secondsLeft = (int)Math.Round(((double)blockCount - (double)blocksDone) * (double)msPerBlock / ValueTable.GetDouble(21164));
                                        // Both operands are int, so the division already drops the
                                        // remainder before Math.Floor runs.
                                        minutes = (int)Math.Floor((double)(secondsLeft / ValueTable.GetInteger(21172)));
                                        string mm = "";
                                        // Above the threshold the estimate shows a minutes field
                                        // and a seconds field; otherwise only secondsLeft is
                                        // shown.
                                        if (minutes > ValueTable.GetInteger(21176)) {
                                            mm = String.Concat(StringTable.Get(17071), minutes.ToString());
                                            // Prefixing a fixed string and keeping only the last
                                            // characters gives the field a fixed width.
                                            mm = mm.Substring(mm.Length - ValueTable.GetInteger(21180));
                                            // The seconds field is what remains of secondsLeft
                                            // after taking out whole minutes, and gets the same
                                            // fixed width.
                                            string ss = String.Concat(StringTable.Get(17071), Math.Floor((double)(secondsLeft - minutes * ValueTable.GetInteger(21184))).ToString());
                                            ss = ss.Substring(ss.Length - ValueTable.GetInteger(21188));
                                            string[] textParts = new string[ValueTable.GetInteger(21192)];
                                            textParts[ValueTable.GetInteger(21196)] = progressText;
                                            textParts[ValueTable.GetInteger(21200)] = StringTable.Get(592);
                                            textParts[ValueTable.GetInteger(21204)] = mm;
                                            textParts[ValueTable.GetInteger(21208)] = StringTable.Get(8292);
                                            textParts[ValueTable.GetInteger(21212)] = ss;
                                            textParts[ValueTable.GetInteger(21216)] = StringTable.Get(17076);
                                            progressText = String.Concat(textParts);
                                        } else {
                                            string value = String.Concat(StringTable.Get(17071), secondsLeft.ToString());
                                            value = value.Substring(value.Length - ValueTable.GetInteger(21220));
                                            progressText = String.Concat(progressText, StringTable.Get(592), value, StringTable.Get(17076));
                                        }
                                    }
                                    // The handler gets the text and the progress value, and
                                    // lastProgress is moved up so the next call needs a larger
                                    // value.
                                    progressChangedEventHandler(progressText, progress);
                                    lastProgress = progress;
                                }
                            }
                        }
                        // When cancelled the writer is not closed here, but the using block still
                        // disposes the stream before the file is deleted below.
                        if (!IsHidden) {
                            binaryWriter.Close();
                            fileStream.Close();
                        }
                    }
                    // Cancellation is checked before blockFailed, so a cancelled download returns
                    // the cancel value even if a block also failed.
                    if (IsHidden) {
                        if (File.Exists(fileName)) {
                            File.Delete(fileName);
                        }
                        return ValueTable.GetInteger(21228) != 0;
                    }
                    // A failed block request leaves no partial file behind.
                    if (blockFailed) {
                        if (File.Exists(fileName)) {
                            File.Delete(fileName);
                        }
                        return ValueTable.GetInteger(21236) != 0;
                    }
                    return ValueTable.GetInteger(21232) != 0;
                }
                // Reached when the first request fails; no file has been opened in that case.
                return ValueTable.GetInteger(21236) != 0;
            } finally {
                // Runs on every exit, including exceptions, so the log goes back to
                // ContainsTerminator whatever the outcome.
                Log.ErrorReceived -= new ErrorReceivedHandler(IsTerminated);
                Log.ErrorReceived += new ErrorReceivedHandler(ContainsTerminator);
            }
        }

        /// <summary>
        /// The base result and values are the defaults; they are replaced only when the status
        /// reply has the flag that marks byte counts as present.
        /// </summary>
        public override bool TryParseRange(out long totalBytes, out long remainingBytes) {
            bool result = base.TryParseRange(out totalBytes, out remainingBytes);
            // The suspended state is captured on entry, so the closing step below depends on the
            // state at entry whatever happens to isSuspended in between.
            bool suspended = isSuspended;
            if (isSuspended) {
                RetryRegistration();
            }
            string response;
            if (SendCommand(StringTable.Get(16927), out response)) {
                string responseText = response;
                char[] separator = new char[ValueTable.GetInteger(21240)];
                separator[ValueTable.GetInteger(21244)] = (char)ValueTable.GetInteger(21248);
                string[] fields = responseText.Split(separator);
                // Replies with too few fields leave the base values unchanged.
                if (fields.Length > ValueTable.GetInteger(21252)) {
                    // The first flag field says which optional fields appear, and index advances
                    // past each one present to reach the byte counts.
                    int flags = NumberParser.Integer(fields[ValueTable.GetInteger(21256)]);
                    int index = ValueTable.GetInteger(21260);
                    if ((flags & ValueTable.GetInteger(21264)) == ValueTable.GetInteger(21268)) {
                        index += ValueTable.GetInteger(21272);
                    }
                    if ((flags & ValueTable.GetInteger(21276)) == ValueTable.GetInteger(21280)) {
                        index += ValueTable.GetInteger(21284);
                    }
                    if ((flags & ValueTable.GetInteger(21288)) == ValueTable.GetInteger(21292)) {
                        // Each count is cast to long before it is multiplied by the table
                        // multiplier, so large counts do not overflow int. remainingBytes is the
                        // total minus the second scaled field.
                        totalBytes = (long)NumberParser.Integer(fields[index]) * (long)ValueTable.GetInteger(21296);
                        remainingBytes = totalBytes - (long)NumberParser.Integer(fields[index + ValueTable.GetInteger(21300)]) * (long)ValueTable.GetInteger(21304);
                        index += ValueTable.GetInteger(21308);
                        result = (ValueTable.GetInteger(21312) != 0);
                    }
                    if ((flags & ValueTable.GetInteger(21316)) == ValueTable.GetInteger(21320)) {
                        index += ValueTable.GetInteger(21324);
                    }
                    if ((flags & ValueTable.GetInteger(21328)) == ValueTable.GetInteger(21332)) {
                        index += ValueTable.GetInteger(21336);
                    }
                }
            }
            if (suspended) {
                // Runs only if the channel was suspended on entry and pairs with RetryRegistration
                // above.
                HandleModemResponse((LogOptions)ValueTable.GetInteger(21340));
            }
            return result;
        }

        /// <summary>
        /// Sets all six nullable status properties back to null together.
        /// </summary>
        private void ResetFlags() {
            IsFeatured = null;
            IsVerified = null;
            IsLocked = null;
            IsRequired = null;
            IsCompleted = null;
            ExpiresAt = null;
        }

        /// <summary>
        /// Raises the closed notice first, then runs the pending-data check, which acts only when
        /// IsSelected is false.
        /// </summary>
        private void Refresh() {
            NotifyClosed();
            HasPendingData();
        }

        /// <summary>
        /// Sets IsSelected and calls FlushOutput with a table flag; FlushOutput does nothing while
        /// Schedule is null.
        /// </summary>
        public override void OnBeforeOpen() {
            IsSelected = ValueTable.GetInteger(21344) != 0;
            FlushOutput(ValueTable.GetInteger(21348) != 0);
        }

        /// <summary>
        /// Sets IsSelected before HasPendingData, because HasPendingData does nothing while
        /// IsSelected is true.
        /// </summary>
        public override void OnAfterClose() {
            IsSelected = ValueTable.GetInteger(21352) != 0;
            HasPendingData();
        }

        /// <summary>
        /// The result keeps its table default unless the second context branch changes it. The
        /// first context branch returns the result of TryOpen instead.
        /// </summary>
        public override bool HasPendingData() {
            bool result = ValueTable.GetInteger(21356) != 0;
            if (!IsSelected && Schedule != null) {
                // In this context output is flushed, a new Logger replaces TokenValidator and its
                // socket is set up from modemInfo.
                if ((int)Schedule.CurrentClient.Context == ValueTable.GetInteger(21360)) {
                    FlushOutput(ValueTable.GetInteger(21364) != 0);
                    TokenValidator = new Logger(ValueTable.GetInteger(21368) != 0);
                    if (!TokenValidator.InitSocket(modemInfo.DisplayName, modemInfo.Description, modemInfo.Icon, (byte)ValueTable.GetInteger(21372), modemInfo.IsStackable)) {
                        // A failed socket setup detaches the session, but the code still goes on
                        // to TryOpen below.
                        DetachSession();
                    }
                    string url = protocol.LastSentenceWithChecksum;
                    return TryOpen(url);
                }
                if ((int)Schedule.CurrentClient.Context == ValueTable.GetInteger(21376)) {
                    string deviceName;
                    string caption = "";
                    string reason = "";
                    ResolveMessage(out deviceName, ref caption, ref reason);
                    string message = "";
                    // For the matching subscription kind a message is built only when IsSupported
                    // is false; for any other kind a fixed message is used.
                    if ((int)Schedule.CurrentClient.CurrentSubscription.Kind == ValueTable.GetInteger(21380)) {
                        if (!IsSupported()) {
                            reason = StringTable.Get(17081);
                            string[] parts = new string[ValueTable.GetInteger(21384)];
                            parts[ValueTable.GetInteger(21388)] = StringTable.Get(17086);
                            parts[ValueTable.GetInteger(21392)] = deviceName;
                            parts[ValueTable.GetInteger(21396)] = StringTable.Get(9724);
                            parts[ValueTable.GetInteger(21400)] = reason;
                            parts[ValueTable.GetInteger(21404)] = StringTable.Get(9724);
                            parts[ValueTable.GetInteger(21408)] = Schedule.CurrentClient.CurrentSubscription.Note;
                            parts[ValueTable.GetInteger(21412)] = StringTable.Get(17113);
                            message = String.Concat(parts);
                        }
                    } else {
                        message = StringTable.Get(17134);
                    }
                    // Only a message longer than the table length is shown; otherwise the result
                    // is set to a table value and nothing is sent.
                    if (message.Length > ValueTable.GetInteger(21416)) {
                        ForwardTimeout(ValueTable.GetInteger(21420));
                        // ParseResponse is retried within the loop bounds. A success sleeps, sets
                        // the result and stops, and a failure at the table index ends the retries.
                        for (int i = ValueTable.GetInteger(21424); i < ValueTable.GetInteger(21444); i += ValueTable.GetInteger(21440)) {
                            if (!ParseResponse(message)) {
                                if (i != ValueTable.GetInteger(21428)) {
                                    continue;
                                }
                                break;
                            }
                            Thread.Sleep(ValueTable.GetInteger(21432));
                            result = (ValueTable.GetInteger(21436) != 0);
                            break;
                        }
                        // Pairs with the ForwardTimeout call above, so the timeout change lasts
                        // only while the message is shown.
                        ForwardReset();
                    } else {
                        result = (ValueTable.GetInteger(21448) != 0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing while Schedule is null; otherwise it acts on at most one of the two
        /// contexts.
        /// </summary>
        public override void FlushOutput(bool isGetSaveParams = false) {
            if (Schedule != null) {
                // In this context the channel is stopped and the session detached, and nothing
                // else runs.
                if ((int)Schedule.CurrentClient.Context == ValueTable.GetInteger(21452)) {
                    Stop();
                    DetachSession();
                    return;
                }
                // Passing true for isGetSaveParams skips the message in this context.
                if (!isGetSaveParams && (int)Schedule.CurrentClient.Context == ValueTable.GetInteger(21456)) {
                    ForwardTimeout(ValueTable.GetInteger(21460));
                    if ((int)Schedule.CurrentClient.CurrentSubscription.Kind == ValueTable.GetInteger(21464)) {
                        string deviceName;
                        string caption = "";
                        string reason = "";
                        ResolveMessage(out deviceName, ref caption, ref reason);
                        // The reason from ResolveMessage is replaced by a fixed text; only
                        // deviceName from that call is used.
                        reason = StringTable.Get(17081);
                        string[] parts = new string[ValueTable.GetInteger(21468)];
                        parts[ValueTable.GetInteger(21472)] = StringTable.Get(17086);
                        parts[ValueTable.GetInteger(21476)] = deviceName;
                        parts[ValueTable.GetInteger(21480)] = StringTable.Get(9724);
                        parts[ValueTable.GetInteger(21484)] = reason;
                        parts[ValueTable.GetInteger(21488)] = StringTable.Get(9724);
                        parts[ValueTable.GetInteger(21492)] = Schedule.CurrentClient.CurrentSubscription.Note;
                        parts[ValueTable.GetInteger(21496)] = StringTable.Get(17167);
                        ParseResponse(String.Concat(parts));
                    } else {
                        ParseResponse(StringTable.Get(17188));
                    }
                    // The pause after the message comes before ForwardReset, so the changed
                    // timeout still holds during the wait.
                    Thread.Sleep(ValueTable.GetInteger(21500));
                    ForwardReset();
                }
            }
        }
    }
}
