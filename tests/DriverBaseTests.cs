using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dialogs;
using Xunit;

public class DriverBaseTests
{
    // A made-up RTCM 3 payload after a one-byte header: message number 1025 (12 bits), a signed
    // -3 (8 bits), a signed +5 (8 bits), an unsigned 32-bit 0xFFFFFFFE, then 4 bits of padding.
    private static byte[] Payload()
    {
        string bits = Convert.ToString(1025, 2).PadLeft(12, '0') + "11111101" + "00000101"
            + Convert.ToString(0xFFFFFFFEL, 2).PadLeft(32, '0') + "0000";
        return new byte[] { 0xD3 }.Concat(Enumerable.Range(0, bits.Length / 8)
            .Select(i => Convert.ToByte(bits.Substring(i * 8, 8), 2))).ToArray();
    }

    [Fact]
    public void BitReaderReadsTheFieldsOfAnRtcmPayloadMostSignificantBitFirst()
    {
        byte[] data = Payload();
        var bits = BitReader.ToBitArray(data, 1, data.Length);
        Assert.Equal(64, bits.Length);
        Assert.Equal(1025, BitReader.ReadUnsigned(bits, 0, 12));
        Assert.Equal(1025, BitReader.ReadInt(bits, 0, 12));
        Assert.Equal(-3, BitReader.ReadSigned(bits, 12, 8));
        Assert.Equal(5, BitReader.ReadSigned(bits, 20, 8));
        Assert.Equal(0xFFFFFFFEL, BitReader.ReadLong(bits, 28, 32));
    }

    [Fact]
    public void ChannelContextReportsOnlyChangesOfTheFixAndDropsSatellitesNoLongerInView()
    {
        var context = new ChannelContext();
        var changes = new List<bool>();
        ValidityHandler handler = valid => changes.Add(valid);

        context.CheckPosition(0.8, 0.1, 120, handler);
        context.CheckPosition(0.9, 0.2, 121, handler);
        Assert.True(context.TryRead(out Point3 point, out bool converted, out ProfileFlags grid));
        Assert.Equal(new[] { 0.9, 0.2, 121 }, new[] { point.X, point.Y, point.Z });
        context.ClearPosition();
        context.ClearPosition();
        Assert.False(context.TryRead(out point, out converted, out grid));
        Assert.Equal(new[] { true, false }, changes);

        context.UpdateSatellite(PrecisionClass.Level1, 5, true, 40, 120, 45);
        context.UpdateSatellite(PrecisionClass.Level1, 7, false, 10, 300, 20);
        context.UpdateSatellite(PrecisionClass.Level2, 70, true, 60, 30, 40);
        context.CompleteSatellites(PrecisionClass.Level1);
        context.UpdateSatellite(PrecisionClass.Level1, 5, true, 41, 121, 44);
        context.CompleteSatellites(PrecisionClass.Level1);
        Assert.Equal(new[] { 5, 70 }, context.Satellites.Select(s => s.Id).OrderBy(id => id));
        Assert.Equal(41, context.Satellites.Single(s => s.Id == 5).Elevation);
    }

    // A receiver on a TCP port of this machine, and a Logger connected to it.
    private static Logger Connect(TcpListener listener, out Socket receiver, int timeout = Timeout.Infinite)
    {
        listener.Start();
        var logger = new Logger(false) { Timeout = timeout };
        Assert.True(logger.Open("localhost", ((IPEndPoint)listener.LocalEndpoint).Port, Encoding.ASCII));
        receiver = listener.AcceptSocket();
        Assert.True(logger.IsOpen);
        return logger;
    }

    private static string ReadLine(Socket socket)
    {
        var text = new StringBuilder();
        var one = new byte[1];
        while (socket.Receive(one) == 1 && one[0] != '\n')
        {
            text.Append((char)one[0]);
        }
        return text.ToString();
    }

    [Fact]
    public void LoggerWaitsForTheWholeReplyOrItsTime()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        var logger = Connect(listener, out Socket receiver);
        logger.Timeout = 5000;
        logger.ErrorReceived += (data, length) => data[length - 1] == '\n';
        var device = new Thread(() =>
        {
            Assert.Equal("$CMD,1*7F", ReadLine(receiver));
            receiver.Send(Encoding.ASCII.GetBytes("$ACK,"));
            Thread.Sleep(100);
            receiver.Send(Encoding.ASCII.GetBytes("CMD*2A\n"));
            Assert.Equal("$CMD,2", ReadLine(receiver));
            receiver.Send(Encoding.ASCII.GetBytes("$ACK"));
        });
        device.Start();

        Assert.True(logger.TryConfigure("$CMD,1*7F\n", out string response));
        Assert.Equal("$ACK,CMD*2A\n", response);
        logger.SetTimeout(300);
        Assert.False(logger.TryConfigure("$CMD,2\n", out response, out byte[] data));
        Assert.Equal("$ACK", response);
        Assert.Equal(4, data.Length);
        device.Join();
        logger.Close();
        Assert.False(logger.IsOpen);
        listener.Stop();
    }

    [Fact]
    public void LoggerHandsOnStreamDataBetweenBeginAndEndAndReportsSilence()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        var logger = Connect(listener, out Socket receiver);
        var received = new StringBuilder();
        var got = new AutoResetEvent(false);
        logger.StateChanged += (data, length) => { lock (received) received.Append(Encoding.ASCII.GetString(data, 0, length)); got.Set(); };

        receiver.Send(Encoding.ASCII.GetBytes("$GPGGA,1"));
        Assert.False(got.WaitOne(300));
        logger.Begin();
        receiver.Send(Encoding.ASCII.GetBytes("$GPGGA,2"));
        Assert.True(got.WaitOne(2000));
        logger.End();
        receiver.Send(Encoding.ASCII.GetBytes("$GPGGA,3"));
        Assert.False(got.WaitOne(300));
        Assert.Equal("$GPGGA,2", received.ToString());
        logger.Close();

        var silent = new AutoResetEvent(false);
        logger = Connect(listener, out receiver, 100);
        logger.PinChanged += () => silent.Set();
        Assert.True(silent.WaitOne(2000));
        logger.Close();
        silent.Reset();
        Assert.False(silent.WaitOne(300));
        listener.Stop();
    }
}
