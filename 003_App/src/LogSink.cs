using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace App
{
    /// <summary>
    /// The device link over a serial port. A binary packet on it is an ASCII id followed by one
    /// position record, in the field order of a replay log's record. Connect registers the handler
    /// of an id and Disconnect removes it; received packets reach their handler between Open and
    /// Close. The pinName given to the constructor is not read by this part.
    /// </summary>
    public class LogSink : SerialPort
    {
        /// <summary>
        /// Kinds of the records of a replay log: the raw bytes of a packet, or a decoded record.
        /// </summary>
        public enum RecordKind
        {
            RawPacket,
            DecodedRecord
        }

        /// <summary>
        /// How a connection is used; no caller names a value.
        /// </summary>
        public enum SourceInfo
        {
        }

        /// <summary>
        /// Receives one position record.
        /// </summary>
        public delegate void ByteHandler(object sender, double x, double y, double z, int status, short count, short tier, float velocityX, float velocityY);

        /// <summary>
        /// The handler registered for one id.
        /// </summary>
        public class RecordDescriptor
        {
            public byte[] Id;
            public ByteHandler Handler;
        }

        // Bytes of a position record: three doubles, an int, two shorts and two floats.
        private const int RecordLength = 40;

        private readonly List<RecordDescriptor> descriptors = new List<RecordDescriptor>();
        private bool receiving = false;

        public LogSink(String portName, Int32 baudRate, Parity parity, StopBits stopBits, Int32 dataBits, Handshake handshake, String pinName) :
            base(portName, baudRate, parity, dataBits, stopBits)
        {
            this.Handshake = handshake;
            this.DataReceived += OnPortDataReceived;
        }

        public virtual new void Open()
        {
            base.Open();
            this.StartReceiving();
        }

        public virtual new void Close()
        {
            base.Close();
            this.StopReceiving();
        }

        public virtual new void WriteLine(String text)
        {
            base.WriteLine(text);
        }

        public virtual new void Write(Byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
        }

        public virtual new void Write(Char[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
        }

        /// <summary>
        /// Registers the handler of an id; returns false when the id is taken. The mode, parameter
        /// and flag are not read by this part.
        /// </summary>
        public bool Connect(string prefix, ByteHandler handler, SourceInfo mode, byte parameter, bool flag)
        {
            byte[] id = Encoding.ASCII.GetBytes(prefix);
            lock (descriptors)
            {
                if (this.FindDescriptor(id) != null)
                {
                    return false;
                }
                descriptors.Add(new RecordDescriptor { Id = id, Handler = handler });
                return true;
            }
        }

        public void Disconnect(string prefix)
        {
            byte[] id = Encoding.ASCII.GetBytes(prefix);
            lock (descriptors)
            {
                descriptors.Remove(this.FindDescriptor(id));
            }
        }

        /// <summary>
        /// Returns the prefix followed by the data; a null prefix returns the data.
        /// </summary>
        public static byte[] Prepend(byte[] prefix, byte[] data)
        {
            if (prefix == null)
            {
                return data;
            }
            byte[] packet = new byte[prefix.Length + data.Length];
            Buffer.BlockCopy(prefix, 0, packet, 0, prefix.Length);
            Buffer.BlockCopy(data, 0, packet, prefix.Length, data.Length);
            return packet;
        }

        /// <summary>
        /// Returns the descriptor registered for the id, or null.
        /// </summary>
        protected internal RecordDescriptor FindDescriptor(byte[] id)
        {
            lock (descriptors)
            {
                return descriptors.Find(d => StartsWith(id, d.Id) && id.Length == d.Id.Length);
            }
        }

        /// <summary>
        /// Hands a received packet to the handler of its id. Packets of no registered id, too
        /// short ones and those received while the link is stopped are dropped.
        /// </summary>
        protected internal void DispatchPacket(byte[] payload)
        {
            if (!receiving)
            {
                return;
            }
            RecordDescriptor descriptor;
            lock (descriptors)
            {
                descriptor = descriptors.Find(d => StartsWith(payload, d.Id));
            }
            if (descriptor == null || descriptor.Handler == null || payload.Length < descriptor.Id.Length + RecordLength)
            {
                return;
            }
            using (var reader = new BinaryReader(new MemoryStream(payload, descriptor.Id.Length, RecordLength)))
            {
                descriptor.Handler(this, reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble(), reader.ReadInt32(),
                    reader.ReadInt16(), reader.ReadInt16(), reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Starts handing on received packets; called once the port is open.
        /// </summary>
        protected internal void StartReceiving()
        {
            receiving = true;
        }

        /// <summary>
        /// Stops handing on received packets; called once the port is closed.
        /// </summary>
        protected internal void StopReceiving()
        {
            receiving = false;
        }

        /// <summary>
        /// Removes every registered handler.
        /// </summary>
        public void DisconnectAll()
        {
            lock (descriptors)
            {
                descriptors.Clear();
            }
        }

        /// <summary>
        /// Closes the port through the overridable Close, so a replay port releases its log too.
        /// </summary>
        public void CloseLink()
        {
            this.Close();
        }

        protected void OnPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                byte[] data = new byte[this.BytesToRead];
                int count = this.Read(data, 0, data.Length);
                Array.Resize(ref data, count);
                this.DispatchPacket(data);
            }
            catch (Exception)
            {
            }
        }

        private static bool StartsWith(byte[] data, byte[] prefix)
        {
            if (data.Length < prefix.Length)
            {
                return false;
            }
            for (int i = 0; i < prefix.Length; i++)
            {
                if (data[i] != prefix[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
