/*
 * Holds the single active LogSink for the process behind a shared lock. OpenPort builds a
 * BufferedSerialPort when a log file path is given. Otherwise it builds a plain LogSink,
 * optionally after probing serial ports: each candidate that passes a name-prefix check is opened
 * with fixed settings and sent a probe line built from the product name. The probe waits until
 * OnProbeDataReceived sees the expected reply and stores that port's name in detectedPort.
 * ClosePort tears the active port down under the same lock and clears it, and IsBuffered reports
 * whether the active port replays a log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.IO.Compression;
using System.Security.Cryptography;
using App;

namespace App
{
    public static class SerialPortManager
    {
        /// <summary>
        /// IsBuffered, OpenPort and ClosePort all lock on this object, and outside code can lock on
        /// it too.
        /// </summary>
        public static object SyncRoot;
        public static LogSink ActivePort;
        static SerialPortManager()
        {
            SyncRoot = new Object();
            ActivePort = null;
        }

        public static Boolean IsBuffered
        {
            get
            {
                if (ActivePort != null)
                {
                    object syncRoot = SyncRoot;
                    // Monitor.Enter with a ref flag throws ArgumentException unless the flag is
                    // false on entry. Afterwards the flag tells finally whether to release the
                    // lock.
                    bool lockTaken = (DataBlobReader.ReadInt32(436) != 0);
                    bool result;
                    try
                    {
                        Monitor.Enter(syncRoot, ref lockTaken);
                        result = (ActivePort is BufferedSerialPort);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(syncRoot);
                        }
                    }
                    return result;
                }
                // With no active port the answer comes from the data blob, and no lock is taken.
                return (DataBlobReader.ReadInt32(440) != 0);
            }
        }

        /// <summary>
        /// Written by OnProbeDataReceived on the serial port's event thread and polled by the probe
        /// loop in OpenPort. OpenPort resets it to "" before probing.
        /// </summary>
        private static String detectedPort;

        public static String DetectedPort
        {
            get
            {
                return detectedPort;
            }
        }

        /// <summary>
        /// Runs entirely under SyncRoot, including the probe sleeps, so IsBuffered and ClosePort
        /// block while detection runs. When a log path is given, autoDetect and productName are
        /// ignored. The port is only constructed here, not opened.
        /// </summary>
        public static Boolean OpenPort(String deviceName, Int32 baudRate, Parity parity, StopBits stopBits, Int32 dataBits, Handshake handshake, String pinName, String logFilePath, Boolean autoDetect, String productName)
        {
            bool result = (DataBlobReader.ReadInt32(444) != 0);
            object syncRoot = SyncRoot;
            bool lockTaken = (DataBlobReader.ReadInt32(448) != 0);
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                if (!String.IsNullOrEmpty(logFilePath))
                {
                    ActivePort = new BufferedSerialPort(deviceName, baudRate, parity, stopBits, dataBits, handshake, pinName, logFilePath);
                }
                else
                {
                    if (autoDetect)
                    {
                        result = (DataBlobReader.ReadInt32(452) != 0);
                        //Check existing serial ports
                        try
                        {
                            var availablePorts = SerialPort.GetPortNames();
                            List<string> portNames = availablePorts != null ? new List<string>(availablePorts) : new List<string>();
                            // The requested device is added at the index taken from the blob, so
                            // it is probed too. It can appear twice if GetPortNames also lists it.
                            portNames.Insert(DataBlobReader.ReadInt32(456), deviceName);
                            detectedPort = "";
                            int timeout = DataBlobReader.ReadInt32(460);
                            // A null productName is treated as empty. A string-table substring is
                            // removed from the product name and the result is upper-cased before
                            // formatting.
                            string probeText = String.Format(StringTable.ReadString(167), (productName ?? "").Replace(StringTable.ReadString(200), "").ToUpperInvariant());
                            foreach (string portName in portNames)
                            {
                                // Once a port has answered, the remaining candidates are skipped.
                                if (String.IsNullOrEmpty(detectedPort))
                                {
                                    if (!String.IsNullOrEmpty(portName))
                                    {
                                        // The prefix test is case-insensitive because the name is
                                        // upper-cased first.
                                        if (portName.ToUpperInvariant().StartsWith(StringTable.ReadString(203)))
                                        {
                                            try
                                            {
                                                using (var probePort = new SerialPort(portName))
                                                {
                                                    probePort.BaudRate = DataBlobReader.ReadInt32(464);
                                                    probePort.Parity = (Parity)DataBlobReader.ReadInt32(468);
                                                    probePort.StopBits = (StopBits)DataBlobReader.ReadInt32(472);
                                                    probePort.DataBits = DataBlobReader.ReadInt32(476);
                                                    probePort.Handshake = (Handshake)DataBlobReader.ReadInt32(480);
                                                    probePort.DataReceived += OnProbeDataReceived;
                                                    try
                                                    {
                                                        probePort.Open();
                                                        int elapsed = DataBlobReader.ReadInt32(484);
                                                        // The elapsed counter advances by a fixed step after
                                                        // each sleep. The probe line is resent whenever the
                                                        // counter is a multiple of the resend period, and
                                                        // the loop ends on detection or once the counter
                                                        // reaches the timeout. It therefore runs at most
                                                        // about (timeout − start) / step times.
                                                        do {
                                                            if (elapsed % DataBlobReader.ReadInt32(488) == 0)
                                                            {
                                                                probePort.WriteLine(probeText);
                                                            }
                                                            Thread.Sleep(DataBlobReader.ReadInt32(492));
                                                            elapsed += DataBlobReader.ReadInt32(496);
                                                            if (elapsed >= timeout)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        while (String.IsNullOrEmpty(detectedPort));
                                                        if (!String.IsNullOrEmpty(detectedPort))
                                                        {
                                                            // A follow-up line goes to the answering port, and
                                                            // break leaves the port loop. The using block then
                                                            // closes and disposes the probe port.
                                                            probePort.WriteLine(StringTable.ReadString(210));
                                                            break;
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(detectedPort))
                            {
                                // If no port answered, deviceName stays as requested and result
                                // keeps the value it was given when detection began.
                                deviceName = detectedPort;
                                result = (DataBlobReader.ReadInt32(500) != 0);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // A plain LogSink is built whether or not detection succeeded.
                    ActivePort = new LogSink(deviceName, baudRate, parity, stopBits, dataBits, handshake, pinName);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return result;
        }

        /// <summary>
        /// The null check is outside the lock, so a port cleared by another thread in between is
        /// handled by the null assignment under the lock.
        /// </summary>
        public static void ClosePort()
        {
            if (ActivePort != null)
            {
                object syncRoot = SyncRoot;
                bool lockTaken = (DataBlobReader.ReadInt32(504) != 0);
                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);
                    try
                    {
                        // Teardown runs in the order DisconnectAll, CloseLink, Dispose. Any
                        // exception is swallowed, and ActivePort is still cleared, so a failed
                        // teardown leaves no active port.
                        ActivePort.DisconnectAll();
                        ActivePort.CloseLink();
                        ActivePort.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    ActivePort = null;
                }
                finally
                {
                    if (lockTaken)
                    {

                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the SerialPort event thread. Each ReadExisting chunk is checked on its own, and
        /// any exception, such as reading a port that was just closed, is swallowed.
        /// </summary>
        private static void OnProbeDataReceived(Object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort port = (SerialPort)sender;
                String received = port.ReadExisting();
                if (received.Contains(StringTable.ReadString(241)))
                {
                    detectedPort = port.PortName;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
