using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dialogs
{
    /// <summary>
    /// Bytes a receiver link delivered; only the first length bytes of data are valid.
    /// </summary>
    public delegate void Channel(byte[] data, int length);

    /// <summary>
    /// Tells whether the bytes gathered for a command make up its whole reply.
    /// </summary>
    public delegate bool ErrorReceivedHandler(byte[] data, int length);

    /// <summary>
    /// The link of a receiver driver: a serial port, the Bluetooth serial service of a device
    /// (App.SerialLink) or a TCP connection. Received bytes go to StateChanged between Begin and
    /// End, except while a command waits for its reply: those bytes are gathered until
    /// ErrorReceived finds the reply whole, or the reply time runs out. PinChanged is raised for
    /// every Timeout milliseconds that pass without a byte. Write and WriteLine put text in the
    /// program's trace log.
    /// </summary>
    public class Logger
    {
        private SerialPort serialPort;
        private App.SerialLink bluetooth;
        private TcpClient client;
        private Stream stream;
        private Timer watchdog;
        private Encoding encoding = Encoding.ASCII;
        private bool receiving;
        private bool dataSeen;
        private int timeout = System.Threading.Timeout.Infinite;
        private int replyTimeout = System.Threading.Timeout.Infinite;
        private MemoryStream reply;
        private bool replyComplete;
        private readonly object sync = new object();

        public event Channel StateChanged;

        public event ErrorReceivedHandler ErrorReceived;

        public event DisconnectHandler PinChanged;

        /// <summary>
        /// receive tells whether received bytes go to StateChanged before the first Begin.
        /// </summary>
        public Logger(bool receive)
        {
            receiving = receive;
        }

        /// <summary>
        /// Milliseconds a command waits for its reply, and the silence that raises PinChanged;
        /// Timeout.Infinite (the default) waits for ever and never raises it.
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; replyTimeout = value; }
        }

        /// <summary>
        /// The reply time of the commands that follow, until Reset.
        /// </summary>
        public void SetTimeout(int milliseconds)
        {
            replyTimeout = milliseconds;
        }

        public void Reset()
        {
            replyTimeout = timeout;
        }

        public bool IsOpen
        {
            get
            {
                if (serialPort != null)
                {
                    return serialPort.IsOpen;
                }
                if (client != null)
                {
                    return client.Connected;
                }
                return bluetooth != null && bluetooth.IsConnected;
            }
        }

        public bool Open(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            Close();
            try
            {
                serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                serialPort.Open();
                Start(serialPort.BaseStream, Encoding.ASCII);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>
        /// Connects to service number service of the Bluetooth device at address; the device is
        /// paired first when pairingKey holds more than two characters. SerialLink takes no option
        /// that secure could set, so it is not read.
        /// </summary>
        public bool Open(string serviceName, string address, string pairingKey, byte service, bool secure)
        {
            Close();
            bluetooth = new App.SerialLink();
            bluetooth.DataReceived += Receive;
            if (bluetooth.Connect(null, serviceName, address, pairingKey, service))
            {
                encoding = Encoding.ASCII;
                StartWatchdog();
                return true;
            }
            Close();
            return false;
        }

        public bool Open(string host, int port, Encoding textEncoding)
        {
            Close();
            try
            {
                client = new TcpClient(host, port);
                Start(client.GetStream(), textEncoding);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public bool InitSocket(string serviceName, string address, string pairingKey, byte service, bool secure) => Open(serviceName, address, pairingKey, service, secure);

        public void Close()
        {
            if (watchdog != null)
            {
                Timer stopped = watchdog;
                watchdog = null;
                stopped.Dispose();
            }
            if (serialPort != null)
            {
                serialPort.Close();
                serialPort = null;
            }
            if (client != null)
            {
                client.Close();
                client = null;
            }
            if (bluetooth != null)
            {
                bluetooth.DataReceived -= Receive;
                bluetooth.Release(true);
                bluetooth = null;
            }
            stream = null;
        }

        public void sStopThread() => Close();

        /// <summary>
        /// Close lets go of everything the link holds, so nothing is left to dispose.
        /// </summary>
        public void Dispose(bool disposing)
        {
            Close();
        }

        public void sExitForm(bool disposing) => Dispose(disposing);

        /// <summary>
        /// From here on received bytes go to StateChanged.
        /// </summary>
        public void Begin()
        {
            receiving = true;
        }

        public void End()
        {
            receiving = false;
        }

        /// <summary>
        /// Sends a command and does not wait for a reply; false when it could not be sent.
        /// </summary>
        public bool TryConfigure(string command)
        {
            return Send(encoding.GetBytes(command));
        }

        public bool TryConfigure(string command, out string response)
        {
            byte[] data;
            return TryConfigure(command, out response, out data);
        }

        /// <summary>
        /// Sends a command and waits for its reply, given as text and as bytes. True when the whole
        /// reply came in time; otherwise the reply holds what came.
        /// </summary>
        public bool TryConfigure(string command, out string response, out byte[] data)
        {
            return Exchange(encoding.GetBytes(command), out response, out data);
        }

        /// <summary>
        /// Sends bytes as they are and waits for the reply, as TryConfigure does for a command.
        /// </summary>
        public bool TrySend(byte[] bytes, ref string response)
        {
            byte[] data;
            return Exchange(bytes, out response, out data);
        }

        /// <summary>
        /// Sends bytes as they are, such as a correction stream, without waiting for a reply.
        /// </summary>
        public bool TrySend(byte[] bytes)
        {
            return Send(bytes);
        }

        private bool Exchange(byte[] bytes, out string response, out byte[] data)
        {
            lock (sync)
            {
                reply = new MemoryStream();
                replyComplete = false;
            }
            bool sent = Send(bytes);
            lock (sync)
            {
                Stopwatch waited = Stopwatch.StartNew();
                while (sent && !replyComplete)
                {
                    int wait = replyTimeout;
                    if (replyTimeout >= 0)
                    {
                        wait = replyTimeout - (int)waited.ElapsedMilliseconds;
                        if (wait <= 0)
                        {
                            break;
                        }
                    }
                    Monitor.Wait(sync, wait);
                }
                data = reply.ToArray();
                reply = null;
                response = encoding.GetString(data);
                return sent && replyComplete;
            }
        }

        public void Write(string text)
        {
            Trace.Write(text);
        }

        public void WriteLine(string text)
        {
            Trace.WriteLine(text);
        }

        private void Start(Stream source, Encoding textEncoding)
        {
            stream = source;
            encoding = textEncoding;
            Thread reader = new Thread(Read);
            reader.IsBackground = true;
            reader.Start(source);
            StartWatchdog();
        }

        private void StartWatchdog()
        {
            dataSeen = false;
            if (timeout > 0)
            {
                watchdog = new Timer(OnWatchdog, null, timeout, timeout);
            }
        }

        private void OnWatchdog(object state)
        {
            // A tick already queued when Close disposed the timer reports nothing.
            if (watchdog == null)
            {
                return;
            }
            if (!dataSeen)
            {
                DisconnectHandler handler = PinChanged;
                if (handler != null)
                {
                    handler();
                }
            }
            dataSeen = false;
        }

        /// <summary>
        /// Reads the serial or TCP link until it is closed.
        /// </summary>
        private void Read(object source)
        {
            Stream input = (Stream)source;
            byte[] buffer = new byte[1024];
            try
            {
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Receive(buffer, count);
                }
            }
            catch (Exception)
            {
                // Closing the link ends the read with an exception.
            }
        }

        private void Receive(byte[] data, int count)
        {
            dataSeen = true;
            lock (sync)
            {
                if (reply != null)
                {
                    reply.Write(data, 0, count);
                    byte[] gathered = reply.ToArray();
                    ErrorReceivedHandler isComplete = ErrorReceived;
                    if (isComplete == null || isComplete(gathered, gathered.Length))
                    {
                        replyComplete = true;
                        Monitor.PulseAll(sync);
                    }
                    return;
                }
            }
            Channel handler = StateChanged;
            if (receiving && handler != null)
            {
                handler(data, count);
            }
        }

        private bool Send(byte[] bytes)
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Write(bytes, 0, bytes.Length);
                    return true;
                }
                if (stream != null)
                {
                    stream.Write(bytes, 0, bytes.Length);
                    return true;
                }
                if (bluetooth != null && bluetooth.IsConnected)
                {
                    bluetooth.Write(bytes, bytes.Length);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
