/*
 * Keeps one socket connection to a configured host and exchanges ASCII text requests and replies
 * over it, with an optional file log of every step. Authenticate connects, sends a request built
 * from fixed strings, the mount point, optional Base64 credentials and optional outgoing text, and
 * on an accepted reply can start a worker thread and enable the send timer. The worker polls the
 * socket, hands received bytes to DataReceived, sends text from TextRequested when the timer has
 * set sendPending, and reconnects after repeated failures. RequestEntries instead does a short
 * request/response exchange and parses the reply into NameBundle entries. The flags stopRequested,
 * busy, sendPending and workerRunning are shared by the caller's thread, the worker thread and the
 * timer thread, and Configure must have supplied host and port before any connect.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dialogs
{
    public class SocketSession : IDisposable
    {
        /// <summary>
        /// Every field is seeded from ValueTable except the strings, events and worker thread; the
        /// timer is created here but only enabled or disabled later, by Authenticate and
        /// Disconnect.
        /// </summary>
        public SocketSession()
        {
            this.loggingEnabled = (ValueTable.GetInt(15928) != 0);
            // Must follow the assignment of loggingEnabled, because OpenLogFile does nothing
            // unless that flag is set.
            this.OpenLogFile();
            this.disposed = (ValueTable.GetInt(15932) != 0);
            this.workerRunning = (ValueTable.GetInt(15936) != 0);
            this.workerThread = null;
            this.stopRequested = (ValueTable.GetInt(15940) != 0);
            this.busy = (ValueTable.GetInt(15944) != 0);
            this.failureCount = ValueTable.GetInt(15948);
            this.DataReceived = null;
            this.TextRequested = null;
            this.Closing = null;
            this.mountPoint = "";
            this.sendPending = (ValueTable.GetInt(15952) != 0);
            this.outgoingText = "";
            this.sendTimer = new global::System.Timers.Timer();
            this.sendTimer.Interval = ValueTable.GetDouble(15956);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler writes
            // sendPending while the worker may be reading it.
            this.sendTimer.Elapsed += this.OnSendTimerElapsed;
        }

        /// <summary>
        /// Raised on the worker thread with a new array holding exactly the received bytes, not the
        /// whole receive buffer.
        /// </summary>
        public event DataReceivedHandler DataReceived;

        /// <summary>
        /// Called on the worker thread when a send is pending; its result replaces outgoingText,
        /// and a null result makes the Length check throw, which ReceiveAndSend catches and logs.
        /// </summary>
        public event TextProvider TextRequested;

        /// <summary>
        /// Raised at the start of Reconnect, on the worker thread, before the socket is closed.
        /// </summary>
        public event StopHandler Closing;

        /// <summary>
        /// Only sets the flag; the actual send happens on the next ReceiveAndSend pass, which
        /// resets the flag afterwards.
        /// </summary>
        private void OnSendTimerElapsed(object sender, global::System.Timers.ElapsedEventArgs e)
        {
            this.sendPending = (ValueTable.GetInt(15504) != 0);
        }

        public void Dispose()
        {
            this.Dispose2(ValueTable.GetInt(15508) != 0);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only stores the values; port stays a string and is converted in Connect, so a
        /// non-numeric port surfaces there as a logged exception and a failed connect.
        /// </summary>
        public void Configure(string host, string port, string userName, string password)
        {
            this.host = host;
            this.port = port;
            this.userName = userName;
            this.password = password;
        }

        /// <summary>
        /// The disposing branch stops the worker and closes the socket; the log writer is closed in
        /// either case, but only while disposed is still unset.
        /// </summary>
        protected virtual void Dispose2(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Disconnect();
                }
                if (this.logWriter != null)
                {
                    this.logWriter.Close();
                    this.logWriter = null;
                }
            }
            this.disposed = (ValueTable.GetInt(15512) != 0);
        }

        ~SocketSession()
        {
            this.Dispose2(ValueTable.GetInt(15516) != 0);
        }

        /// <summary>
        /// Tears down any earlier worker and socket first, then opens a new socket; on any
        /// exception the message is logged, connected keeps its initial table value and the new
        /// socket stays assigned.
        /// </summary>
        private bool Connect()
        {
            bool connected = ValueTable.GetInt(15520) != 0;
            this.Disconnect();
            this.WriteLog(StringTable.Get(7833));
            this.socket = new Socket((AddressFamily)ValueTable.GetInt(15524), (SocketType)ValueTable.GetInt(15528), (ProtocolType)ValueTable.GetInt(15532));
            this.socket.Blocking = (ValueTable.GetInt(15536) != 0);
            try
            {
                IPAddress address;
                // A numeric address string goes straight into an IPEndPoint; anything else takes
                // the host-name overload, which resolves the name first.
                if (IPAddress.TryParse(this.host, out address))
                {
                    this.socket.Connect(new IPEndPoint(address, Convert.ToInt32(this.port)));
                }
                else
                {
                    this.socket.Connect(this.host, Convert.ToInt32(this.port));
                }
                connected = (ValueTable.GetInt(15540) != 0);
                this.WriteLog(StringTable.Get(7868));
            }
            catch (Exception ex)
            {
                this.WriteLog(StringTable.Get(7901) + ex.Message);
            }
            return connected;
        }

        /// <summary>
        /// Stops the timer and raises stopRequested, which WorkerLoop checks each pass, then waits
        /// for the worker and closes the socket; every error is logged and swallowed, so callers
        /// cannot see a failure.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                this.sendTimer.Enabled = (ValueTable.GetInt(15544) != 0);
                this.stopRequested = (ValueTable.GetInt(15548) != 0);
                // Skipped when called from the worker itself (through Reconnect and Authenticate),
                // since the worker cannot finish while it waits on itself.
                if (this.workerThread != null && this.workerThread != global::System.Threading.Thread.CurrentThread)
                {
                    this.WriteLog(StringTable.Get(7936));
                    if (this.workerRunning && this.socket != null && this.socket.Connected)
                    {
                        this.socket.Shutdown((SocketShutdown)ValueTable.GetInt(15552));
                    }
                    if (this.workerThread.Join(ValueTable.GetInt(15556)))
                    {
                        try
                        {
                            this.workerThread.Abort();
                        }
                        catch
                        {
                        }
                    }
                    // The reference is dropped whether or not the join succeeded.
                    this.workerThread = null;
                }
                if (this.socket != null)
                {
                    if (this.socket.Connected)
                    {
                        this.socket.Shutdown((SocketShutdown)ValueTable.GetInt(15560));
                    }
                    this.socket.Close();
                    this.socket = null;
                }
                this.WriteLog(StringTable.Get(7981));
            }
            catch (Exception ex)
            {
                this.WriteLog(StringTable.Get(8020) + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread; it closes the socket itself and then repeats Authenticate
        /// with the mount point and outgoing text saved by the last call.
        /// </summary>
        private bool Reconnect()
        {
            if (this.Closing != null)
            {
                this.Closing();
            }
            this.WriteLog(StringTable.Get(8061));
            if (this.socket != null)
            {
                if (this.socket.Connected)
                {
                    this.socket.Shutdown((SocketShutdown)ValueTable.GetInt(15564));
                }
                this.socket.Close();
                this.socket = null;
            }
            // Authenticate calls Disconnect again. With the socket already null, that call only
            // acts on the timer and the stop flag; it leaves the calling worker thread alone.
            return this.Authenticate(this.mountPoint, this.outgoingText, (ValueTable.GetInt(15568) != 0), ValueTable.GetInt(15572));
        }

        public bool IsWorkerStopped
        {
            get
            {
                // stopRequested is mapped to 0 or 1 and compared with a table value, so which
                // state reads as stopped depends on that value.
                return (this.stopRequested ? 1 : 0) == ValueTable.GetInt(15576);
            }
        }

        /// <summary>
        /// The list is cleared first, so after a failed exchange it holds only what the parser
        /// added. Each attempt opens a fresh connection through Connect, and the finally block
        /// closes it whatever the outcome.
        /// </summary>
        public bool RequestEntries(List<NameBundle> entries)
        {
            bool result = (ValueTable.GetInt(15584) != 0);
            entries.Clear();
            try
            {
                for (int attempt = ValueTable.GetInt(15588); attempt < ValueTable.GetInt(15696); attempt += ValueTable.GetInt(15692))
                {
                    if (this.Connect())
                    {
                        StringBuilder request = new StringBuilder();
                        // Only an attempt index of exactly 0 uses the first request start; every
                        // other attempt uses the alternative one.
                        if (attempt == 0)
                        {
                            request.Append(StringTable.Get(8169));
                        }
                        else
                        {
                            request.Append(StringTable.Get(8180));
                        }
                        request.Append(StringTable.Get(8221));
                        request.Append(StringTable.Get(8240));
                        request.Append(StringTable.Get(8245));
                        request.Append(StringTable.Get(8240));
                        // Credentials are sent only when both user name and password are longer
                        // than their table thresholds.
                        if (this.userName.Length > ValueTable.GetInt(15592) && this.password.Length > ValueTable.GetInt(15596))
                        {
                            string credentials = this.ToBase64(this.userName + StringTable.Get(8292) + this.password);
                            request.Append(StringTable.Get(8295));
                            request.Append(credentials);
                            request.Append(StringTable.Get(8240));
                        }
                        request.Append(StringTable.Get(8338));
                        request.Append(StringTable.Get(8240));
                        request.Append(StringTable.Get(8361));
                        request.Append(StringTable.Get(8240));
                        request.Append(StringTable.Get(8240));
                        this.WriteLog(StringTable.Get(8396));
                        byte[] requestBytes = Encoding.ASCII.GetBytes(request.ToString());
                        this.socket.Send(requestBytes);
                        this.WriteLog(StringTable.Get(8429));
                        byte[] buffer = new byte[ValueTable.GetInt(15600)];
                        // waited counts idle polls: each pass that gets data resets it, each empty
                        // pass adds to it, so the limit measures idle time since the last chunk
                        // rather than total time.
                        int waited = ValueTable.GetInt(15604);
                        StringBuilder response = new StringBuilder();
                        global::System.Threading.Thread.Sleep(ValueTable.GetInt(15608));
                        while (waited < ValueTable.GetInt(15640))
                        {
                            int received;
                            if (this.socket.Available > ValueTable.GetInt(15612) && (received = this.socket.Receive(buffer)) > ValueTable.GetInt(15616))
                            {
                                // Only the received count is decoded, so bytes left over from a
                                // longer earlier read never follow the new data. The Trim below
                                // removes any NUL characters at the ends.
                                string chunk = Encoding.ASCII.GetString(buffer, ValueTable.GetInt(15620), received);
                                response.Append(chunk.Trim(new char[ValueTable.GetInt(15624)]));
                                this.WriteLog(StringTable.Get(8462) + chunk);
                                waited = ValueTable.GetInt(15628);
                            }
                            else
                            {
                                // The read ends at the first empty poll after any data has
                                // arrived; the idle limit only matters while nothing has come yet.
                                if (response.Length != 0)
                                {
                                    break;
                                }
                                waited += ValueTable.GetInt(15632);
                            }
                            global::System.Threading.Thread.Sleep(ValueTable.GetInt(15636));
                        }
                        this.WriteLog(StringTable.Get(8491));
                        if (response.Length > ValueTable.GetInt(15644))
                        {
                            string text = response.ToString();
                            // If the start marker is missing, nothing breaks out, so the outer
                            // loop goes on to the next attempt with a new connection.
                            int position = text.IndexOf(StringTable.Get(8524));
                            if (position >= ValueTable.GetInt(15648))
                            {
                                text = text.Substring(position);
                                position = text.IndexOf(StringTable.Get(8561));
                                // A start marker with no end marker after it ends all attempts
                                // without parsing anything.
                                if (position < ValueTable.GetInt(15652))
                                {
                                    break;
                                }
                                // Keeps position characters starting at a table offset of the text
                                // that now begins at the start marker.
                                text = text.Substring(ValueTable.GetInt(15656), position);
                                char[] separators = new char[ValueTable.GetInt(15660)];
                                separators[ValueTable.GetInt(15664)] = (char)ValueTable.GetInt(15668);
                                separators[ValueTable.GetInt(15672)] = (char)ValueTable.GetInt(15676);
                                // Split without options keeps empty strings between adjacent
                                // separators, and those are handed to ParseLine too.
                                string[] lines = text.Split(separators);
                                for (int index = ValueTable.GetInt(15680); index < lines.Length; index += ValueTable.GetInt(15688))
                                {
                                    RecordParserBase.ParseLine(entries, lines[index]);
                                    // Set inside the loop for each line passed to the parser, not
                                    // from what ParseLine itself does.
                                    result = (ValueTable.GetInt(15684) != 0);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.WriteLog(StringTable.Get(8590) + ex.Message);
            }
            finally
            {
                this.Disconnect();
            }
            return result;
        }

        /// <summary>
        /// Stores mountPoint and outgoingText before connecting so that Reconnect can repeat the
        /// same request later. Success needs a reply whose text begins with a fixed table string.
        /// </summary>
        public bool Authenticate(string mountPoint, string outgoingText, bool startWorker, int timeout)
        {
            bool result = (ValueTable.GetInt(15700) != 0);
            this.mountPoint = mountPoint;
            this.outgoingText = outgoingText;
            this.Disconnect();
            if (this.Connect())
            {
                StringBuilder request = new StringBuilder();
                request.Append(StringTable.Get(8169));
                request.Append(this.mountPoint);
                request.Append(StringTable.Get(8221));
                request.Append(StringTable.Get(8240));
                request.Append(StringTable.Get(8245));
                request.Append(StringTable.Get(8240));
                string credentials = null;
                if (this.userName.Length > ValueTable.GetInt(15704) && this.password.Length > ValueTable.GetInt(15708))
                {
                    credentials = this.ToBase64(this.userName + StringTable.Get(8292) + this.password);
                    request.Append(StringTable.Get(8295));
                    request.Append(credentials);
                    request.Append(StringTable.Get(8240));
                }
                request.Append(StringTable.Get(8338));
                request.Append(StringTable.Get(8240));
                request.Append(StringTable.Get(8361));
                request.Append(StringTable.Get(8240));
                request.Append(StringTable.Get(8240));
                // Outgoing text, if any, goes after the blank-line terminator of the request, in
                // the same send.
                if (this.outgoingText.Length > ValueTable.GetInt(15712))
                {
                    request.Append(this.outgoingText).Append(StringTable.Get(8240));
                }
                byte[] requestBytes = Encoding.ASCII.GetBytes(request.ToString());
                try
                {
                    this.WriteLog(StringTable.Get(8659));
                    // The Base64 credential text is replaced by asterisks in the log only; the
                    // bytes sent still contain it.
                    this.WriteLog(string.IsNullOrEmpty(credentials) ? request.ToString() : request.ToString().Replace(credentials, "****"));
                    this.socket.Send(requestBytes);
                    global::System.Threading.Thread.Sleep(ValueTable.GetInt(15716));
                    byte[] buffer = new byte[ValueTable.GetInt(15720)];
                    if (this.socket.Receive(buffer) > ValueTable.GetInt(15724))
                    {
                        // Decodes the whole buffer rather than the received count, so the unfilled
                        // tail appears as NUL characters after the reply; the prefix check below
                        // is not affected.
                        string reply = Encoding.ASCII.GetString(buffer, ValueTable.GetInt(15728), buffer.Length);
                        this.WriteLog(StringTable.Get(8722) + reply);
                        if (reply.IndexOf(StringTable.Get(8757)) == 0)
                        {
                            this.WriteLog(StringTable.Get(8778));
                            if (startWorker)
                            {
                                // The worker is started before the timer is enabled, so it is
                                // already polling when the first send request can arrive.
                                this.workerThread = new global::System.Threading.Thread(new ThreadStart(this.WorkerLoop));
                                this.workerThread.Start();
                            }
                            this.sendTimer.Enabled = (ValueTable.GetInt(15732) != 0);
                            this.failureCount = ValueTable.GetInt(15736);
                            result = (ValueTable.GetInt(15740) != 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.WriteLog(StringTable.Get(8809) + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// After Stop, only another Authenticate call starts the worker and the timer again.
        /// </summary>
        public void Stop()
        {
            this.Disconnect();
        }

        /// <summary>
        /// Runs until stopRequested is set. Because any successful pass resets failureCount, the
        /// count holds consecutive failures, and reaching the table threshold triggers Reconnect on
        /// this same thread; a failed reconnect stops the loop. An exception also stops the loop,
        /// and the finally block updates workerRunning, which Disconnect reads before shutting the
        /// socket.
        /// </summary>
        private void WorkerLoop()
        {
            this.busy = (ValueTable.GetInt(15744) != 0);
            this.stopRequested = (ValueTable.GetInt(15748) != 0);
            this.workerRunning = (ValueTable.GetInt(15752) != 0);
            this.failureCount = ValueTable.GetInt(15756);
            try
            {
                this.WriteLog(StringTable.Get(8876));
                while (!this.stopRequested)
                {
                    if (this.ReceiveAndSend())
                    {
                        this.failureCount = ValueTable.GetInt(15760);
                    }
                    else
                    {
                        this.WriteLog(StringTable.Get(8925) + this.failureCount.ToString());
                        this.failureCount += ValueTable.GetInt(15764);
                        if (this.failureCount >= ValueTable.GetInt(15768))
                        {
                            if (this.Reconnect())
                            {
                                this.failureCount = ValueTable.GetInt(15772);
                                this.stopRequested = (ValueTable.GetInt(15776) != 0);
                            }
                            else
                            {
                                this.WriteLog(StringTable.Get(8954));
                                this.stopRequested = (ValueTable.GetInt(15780) != 0);
                            }
                        }
                    }
                    global::System.Threading.Thread.Sleep(ValueTable.GetInt(15784));
                }
                this.WriteLog(StringTable.Get(9025));
            }
            catch (Exception ex)
            {
                this.stopRequested = (ValueTable.GetInt(15788) != 0);
                this.WriteLog(StringTable.Get(9072) + ex.Message);
            }
            finally
            {
                this.workerRunning = (ValueTable.GetInt(15792) != 0);
            }
        }

        /// <summary>
        /// busy guards against overlapping passes; while it is set the method returns its initial
        /// result without touching the socket. The finally block clears it again even when a
        /// receive or send throws.
        /// </summary>
        private bool ReceiveAndSend()
        {
            bool result = (ValueTable.GetInt(15796) != 0);
            if (!this.busy)
            {
                result = (ValueTable.GetInt(15800) != 0);
                this.busy = (ValueTable.GetInt(15804) != 0);
                bool skipReceive = ValueTable.GetInt(15808) != 0;
                try
                {
                    if (this.socket != null)
                    {
                        int available = this.socket.Available;
                        this.WriteLog(StringTable.Get(9107) + available.ToString());
                        // When Available does not exceed the table threshold, the receive step is
                        // skipped and only the pending send is handled.
                        if (available <= ValueTable.GetInt(15812))
                        {
                            skipReceive = (ValueTable.GetInt(15816) != 0);
                        }
                        if (!skipReceive)
                        {
                            // Sized to what Available reported, so one pass reads at most what was
                            // already buffered at that moment.
                            byte[] buffer = new byte[available];
                            int received = this.socket.Receive(buffer);
                            if (received > ValueTable.GetInt(15820) && this.DataReceived != null)
                            {
                                byte[] data = new byte[received];
                                Array.Copy(buffer, ValueTable.GetInt(15824), data, ValueTable.GetInt(15828), received);
                                this.DataReceived(data);
                                this.WriteLog(StringTable.Get(9140) + received.ToString());
                                result = (ValueTable.GetInt(15832) != 0);
                            }
                        }
                        if (this.sendPending)
                        {
                            if (this.TextRequested != null)
                            {
                                this.outgoingText = this.TextRequested();
                            }
                            if (this.outgoingText.Length > ValueTable.GetInt(15836))
                            {
                                // The suffix is appended to the field itself; with no
                                // TextRequested handler the same field is reused, so the suffix
                                // accumulates on each pending send.
                                this.outgoingText += RecordParserBase.DefaultName;
                                this.WriteLog(StringTable.Get(9199) + this.outgoingText);
                                byte[] bytes = Encoding.ASCII.GetBytes(this.outgoingText);
                                this.socket.Send(bytes);
                            }
                            this.sendPending = (ValueTable.GetInt(15840) != 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.WriteLog(StringTable.Get(9228) + ex.Message);
                }
                finally
                {
                    this.busy = (ValueTable.GetInt(15844) != 0);
                }
            }
            return result;
        }

        private string ToBase64(string text)
        {
            // Encoding.ASCII turns any character outside ASCII into a question mark before Base64
            // encoding.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(text));
        }

        /// <summary>
        /// Builds a log path from a special folder, a subfolder, a prefix, the current hour, minute
        /// and second and a suffix, creating the folder when needed. Any failure leaves logWriter
        /// null, after which WriteLog silently writes nothing.
        /// </summary>
        private void OpenLogFile()
        {
            if (this.loggingEnabled)
            {
                this.logWriter = null;
                // Set before the file is opened so that every logged line's time offset is
                // measured from this point.
                this.logStart = global::System.DateTime.Now;
                try
                {
                    string folder = global::System.IO.Path.Combine(Environment.GetFolderPath((Environment.SpecialFolder)ValueTable.GetInt(15848)), StringTable.Get(9271));
                    if (!global::System.IO.Directory.Exists(folder))
                    {
                        global::System.IO.Directory.CreateDirectory(folder);
                    }
                    string[] parts = new string[ValueTable.GetInt(15852)];
                    parts[ValueTable.GetInt(15856)] = folder;
                    parts[ValueTable.GetInt(15860)] = StringTable.Get(9310);
                    // Hour, minute and second are each padded on the left to a table width with a
                    // table character; the pieces are joined by Concat, so any path separator must
                    // come from the string pieces themselves.
                    parts[ValueTable.GetInt(15864)] = global::System.DateTime.Now.Hour.ToString().PadLeft(ValueTable.GetInt(15868), (char)ValueTable.GetInt(15872));
                    parts[ValueTable.GetInt(15876)] = global::System.DateTime.Now.Minute.ToString().PadLeft(ValueTable.GetInt(15880), (char)ValueTable.GetInt(15884));
                    parts[ValueTable.GetInt(15888)] = global::System.DateTime.Now.Second.ToString().PadLeft(ValueTable.GetInt(15892), (char)ValueTable.GetInt(15896));
                    parts[ValueTable.GetInt(15900)] = StringTable.Get(5022);
                    this.logWriter = new global::System.IO.StreamWriter(string.Concat(parts), ValueTable.GetInt(15904) != 0);
                }
                catch
                {
                    this.logWriter = null;
                }
            }
        }

        /// <summary>
        /// Public and called from the caller's thread and the worker thread alike; every line is
        /// flushed at once, and any exception is swallowed so logging never interrupts the socket
        /// work.
        /// </summary>
        public void WriteLog(string message)
        {
            if (this.loggingEnabled)
            {
                if (this.logWriter != null)
                {
                    try
                    {
                        string text = "";
                        int index = ValueTable.GetInt(15908);
                        while (index < message.Length)
                        {
                            // Characters below the table threshold are written as their numeric
                            // code between two table strings instead of raw.
                            if (message[index] < ValueTable.GetInt(15912))
                            {
                                text = text + StringTable.Get(9331) + ((int)message[index]).ToString() + StringTable.Get(9334);
                            }
                            else
                            {
                                text += message[index].ToString();
                            }
                            index += ValueTable.GetInt(15916);
                        }
                        global::System.TimeSpan elapsed = global::System.DateTime.Now.Subtract(this.logStart);
                        // Each line starts with the time elapsed since logStart, in milliseconds
                        // divided by a table value and formatted with a table format string.
                        this.logWriter.WriteLine((elapsed.TotalMilliseconds / ValueTable.GetDouble(15920)).ToString(StringTable.Get(7131)) + StringTable.Get(542) + text);
                        this.logWriter.Flush();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A numeric address or a host name; Connect chooses its overload based on which one it is.
        /// </summary>
        private string host;

        private string port;

        private string userName;

        private string password;

        /// <summary>
        /// Replaced on every Connect and set to null by Disconnect and Reconnect.
        /// </summary>
        private global::System.Net.Sockets.Socket socket;

        /// <summary>
        /// Set only when Authenticate starts a worker, and cleared by Disconnect.
        /// </summary>
        private global::System.Threading.Thread workerThread;

        private bool disposed;

        /// <summary>
        /// Written by WorkerLoop and read by Disconnect to decide whether to shut the socket down
        /// before joining.
        /// </summary>
        private bool workerRunning;

        /// <summary>
        /// Written by Disconnect, WorkerLoop and its exception handler; read each pass of the
        /// worker loop.
        /// </summary>
        private bool stopRequested;

        private bool busy;

        /// <summary>
        /// Counts consecutive failed worker passes; reset by Authenticate, by any successful pass
        /// and after a successful reconnect.
        /// </summary>
        private int failureCount;

        private string mountPoint;

        /// <summary>
        /// Set by the timer thread and cleared by the worker after it handles a send.
        /// </summary>
        private bool sendPending;

        /// <summary>
        /// Holds the latest text from TextRequested, with the suffix already appended, and is
        /// resent by Reconnect through Authenticate.
        /// </summary>
        private string outgoingText;

        private global::System.Timers.Timer sendTimer;

        private bool loggingEnabled;

        private global::System.IO.StreamWriter logWriter;

        private global::System.DateTime logStart;
    }
}
