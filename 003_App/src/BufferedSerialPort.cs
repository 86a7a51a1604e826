/*
 * Replays a recorded binary log through a LogSink's packet and record handlers, driven by a
 * SampleSource timer. Open loads the log file, copying it into memory when it is small enough and
 * otherwise opening it as a shared-read file stream; ReadHeader, which must come after Open
 * because it needs the reader, reads a version and a first interval and starts the timer. Each
 * tick reads one record, passes a raw packet to DispatchPacket or decoded values to the matching
 * descriptor's handler, then reads the next interval into the timer. The isFaulted and
 * isProcessing flags are shared between the tick handler and the setup and teardown methods. Close
 * releases both the timer and the reader.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;

using System.IO.Compression;
using System.Security.Cryptography;

using App;

namespace App
{
    public class BufferedSerialPort : LogSink
    {
        private const Int64 MaxMemoryLogSize = 52428800; //50 * 1024 * 1024 = 50MB

        private string logFilePath = null;
        private BinaryReader logReader = null;

        /// <summary>
        /// Gates OnSampleTick: a tick reads a record only while this is false, and the value
        /// assigned at each point comes from the data blob.
        /// </summary>
        private bool isProcessing = false;

        /// <summary>
        /// While true, every tick returns without touching the reader; it is set after a bad header
        /// or a failed record read.
        /// </summary>
        private Boolean isFaulted = false;

        private SampleSource sampleSource = null;

        /// <summary>
        /// Set from the log header by ReadHeader, which rejects versions above a limit taken from
        /// the data blob.
        /// </summary>
        private int logVersion = 0;

        /// <summary>
        /// Initial flag values and logVersion come from the data blob. Removing OnPortDataReceived
        /// from DataReceived has no effect if it was not attached.
        /// </summary>
        public BufferedSerialPort(String deviceName, Int32 baudRate, Parity parity, StopBits stopBits, Int32 dataBits, Handshake handshake, String pinName, String logFilePath) :
            base(deviceName, baudRate, parity, stopBits, dataBits, handshake, pinName)
        {
            isFaulted = (DataBlobReader.ReadInt32(424) != 0);
            logVersion = DataBlobReader.ReadInt32(428);
            this.logFilePath = logFilePath;

            this.isProcessing = (DataBlobReader.ReadInt32(432) != 0);

            this.DataReceived -= OnPortDataReceived;
        }

        private void OpenLogReader()
        {
            FileInfo logFile = new FileInfo(this.logFilePath);
            // Files at or below the size threshold are copied whole into a MemoryStream, so the
            // file handle is closed at once. Larger files are read in place with
            // FileShare.ReadWrite, so other handles may keep writing to the file.
            if (logFile.Length <= (Int64)DataBlobReader.ReadInt32(364))
            {
                var memoryStream = new MemoryStream();
                using (var fileStream = File.OpenRead(this.logFilePath))
                {
                    fileStream.CopyTo(memoryStream);
                }
                // This start position is provisional: ReadHeader seeks again before reading.
                memoryStream.Position = (Int64)DataBlobReader.ReadInt32(368);
                this.logReader = new BinaryReader(memoryStream);
            }
            else
            {
                this.logReader = new BinaryReader(new FileStream(this.logFilePath, (FileMode)DataBlobReader.ReadInt32(372), FileAccess.Read, FileShare.ReadWrite));
            }
        }

        /// <summary>
        /// Unhooks Tick before releasing the source, so no later tick reads a reader that is being
        /// disposed. If unhooking or Release throws, the error is swallowed and sampleSource and
        /// isProcessing keep their values. The reader reference is cleared in finally, so even a
        /// failed Dispose leaves no stale reader.
        /// </summary>
        private void ReleaseLogReader()
        {

            if (this.sampleSource != null)
            {
                try
                {
                    this.sampleSource.Tick -= this.OnSampleTick;
                    this.sampleSource.Release();
                    this.sampleSource = null;
                    this.isProcessing = (DataBlobReader.ReadInt32(376) != 0);
                }
                catch (Exception)
                {
                }
            }

            if (this.logReader != null)
            {
                try
                {
                    this.logReader.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.logReader = null;
                }
            }
        }

        /// <summary>
        /// Does nothing when no reader is open, that is, before Open or after Close. The header is
        /// an Int32 version followed by a UInt32 interval. Any failure, including a version over
        /// the limit or a short file, is caught and ends in isFaulted being set from the blob. The
        /// timer is not started in that case.
        /// </summary>
        public void ReadHeader()
        {
            if (logReader != null)
            {
                try
                {
                    this.logReader.BaseStream.Position = (Int64)DataBlobReader.ReadInt32(380);
                    this.logVersion = this.logReader.ReadInt32();

                    if (this.logVersion > DataBlobReader.ReadInt32(384))
                    {
                        throw (new Exception(StringTable.ReadString(1)));
                    }

                    UInt32 interval = this.logReader.ReadUInt32();
                    this.isFaulted = (DataBlobReader.ReadInt32(388) != 0);
                    // A new SampleSource is created on every call, and the header interval becomes
                    // its first interval.
                    this.sampleSource = new SampleSource(interval);

                    this.isProcessing = (DataBlobReader.ReadInt32(392) != 0);
                    this.sampleSource.Tick += OnSampleTick;
                    this.sampleSource.Start();
                }
                catch (Exception)
                {
                    this.isFaulted = (DataBlobReader.ReadInt32(396) != 0);
                }
            }
        }

        /// <summary>
        /// A record is an Int32 kind, then a body, then a UInt32 interval that is applied to the
        /// timer. For an unknown kind no body is read, and the next four bytes are taken as the
        /// interval.
        /// </summary>
        private void OnSampleTick(object sender, SampleEventArgs e)
        {
            var source = sender as SampleSource;

            if (!this.isFaulted)
            {
                if (logReader != null)
                {
                    if (!this.isProcessing)
                    {
                        this.isProcessing = (DataBlobReader.ReadInt32(400) != 0);
                        try
                        {
                            var kind = (LogSink.RecordKind)this.logReader.ReadInt32();
                            switch (kind)
                            {
                                case LogSink.RecordKind.RawPacket:
                                    // When the length is below the minimum from the blob, no
                                    // payload bytes are consumed.
                                    int length = this.logReader.ReadInt32();
                                    if (length >= DataBlobReader.ReadInt32(408))
                                    {
                                        byte[] payload = this.logReader.ReadBytes(length);
                                        this.DispatchPacket(payload);
                                    }
                                    break;
                                case LogSink.RecordKind.DecodedRecord:
                                    // After a matching marker the body is a length-prefixed id
                                    // followed by 40 bytes: three doubles (24), an Int32 (4), two
                                    // Int16 (4) and two singles (8). With a 4-byte id the full
                                    // record is 4 kind + 4 marker + 4 length + 4 id + 40 + 4
                                    // interval = 60 bytes.
                                    int marker = this.logReader.ReadInt32();
                                    if (marker == DataBlobReader.ReadInt32(412))
                                    {
                                        Int32 idLength = this.logReader.ReadInt32();
                                        Byte[] id = this.logReader.ReadBytes(idLength);
                                        Double valueA = this.logReader.ReadDouble();
                                        Double valueB = this.logReader.ReadDouble();
                                        Double valueC = this.logReader.ReadDouble();
                                        Int32 intValue = this.logReader.ReadInt32();
                                        Int16 shortValueA = this.logReader.ReadInt16();
                                        Int16 shortValueB = this.logReader.ReadInt16();
                                        Single floatValueA = this.logReader.ReadSingle();
                                        Single floatValueB = this.logReader.ReadSingle();

                                        // Values for an unknown id, or for a descriptor without a
                                        // handler, are read and dropped.
                                        LogSink.RecordDescriptor descriptor = this.FindDescriptor(id);
                                        if (descriptor != null)
                                        {
                                            if (descriptor.Handler != null)
                                                descriptor.Handler(this, valueA, valueB, valueC, intValue, shortValueA, shortValueB, floatValueA, floatValueB);
                                        }
                                    }
                                    break;
                            }

                            // Each record carries the delay before the next tick. The return still
                            // runs the finally block below.
                            source.Interval = this.logReader.ReadUInt32();
                            return;
                        }
                        catch (Exception)
                        {
                            // A read error, including end of stream at the end of the log, stops
                            // the timer for good until the next ReadHeader.
                            this.isFaulted = (DataBlobReader.ReadInt32(416) != 0);
                            source.Stop();
                        }
                        finally
                        {
                            this.isProcessing = (DataBlobReader.ReadInt32(420) != 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws before anything is opened when the path is empty or the file is missing.
        /// ReadHeader is not called here and must follow.
        /// </summary>
        public override void Open()
        {
            if (String.IsNullOrEmpty(this.logFilePath) || !File.Exists(this.logFilePath))
            {
                throw (new Exception(StringTable.ReadString(64)));
            }

            OpenLogReader();

            try
            {
                // Failures of the physical port are swallowed, so StartReceiving still runs and
                // replay can go on without a device.
                base.Open();
            }
            catch (Exception)
            {
            }

            this.StartReceiving();
        }

        /// <summary>
        /// Closes the serial port
        /// </summary>
        public override void Close()
        {
            try
            {
                if (this.IsOpen)
                {
                    base.Close();
                }
            }
            catch (Exception) { throw; }
            finally
            {
                // Runs even when base.Close throws, so the reader and timer are released before
                // the exception propagates.
                this.ReleaseLogReader();
                this.StopReceiving();
            }
        }


        /// <summary>
        /// Sends a string to te serial port
        /// </summary>
        public override void WriteLine(String text)
        {
            try
            {
                // Lines written while the port is not open, for example after base.Open failed in
                // Open, are dropped silently.
                if (this.IsOpen)
                {
                    base.WriteLine(text);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends an array of bytes to te serial port
        /// </summary>
        public override void Write(Byte[] buffer, int offset, int count)
        {
            try
            {
                // Writes are dropped silently while the port is not open. Exceptions from the base
                // write propagate to the caller.
                if (this.IsOpen)
                {
                    base.Write(buffer, offset, count);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends an array of chars to te serial port
        /// </summary>
        public override void Write(Char[] buffer, int offset, int count)
        {
            try
            {
                // Same rule as the byte overload: writes are dropped while the port is not open.
                if (this.IsOpen)
                {
                    base.Write(buffer, offset, count);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
