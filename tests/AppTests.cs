using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using App;
using Xunit;

public class AppTests
{
    private static LogSink NewSink() => new LogSink("ttyNone", 9600, Parity.None, StopBits.One, 8, Handshake.None, null);

    // One position record as a packet: the id, then the fields in a replay log's order.
    private static byte[] Packet(string id, double x)
    {
        var stream = new MemoryStream();
        using (var writer = new BinaryWriter(stream))
        {
            writer.Write(x); writer.Write(2.0); writer.Write(3.0); writer.Write(4);
            writer.Write((short)5); writer.Write((short)6); writer.Write(7f); writer.Write(8f);
        }
        return LogSink.Prepend(Encoding.ASCII.GetBytes(id), stream.ToArray());
    }

    [Fact]
    public void FileLoggerOpensItsPrefixOnTheSourceItIsGivenAndClosesIt()
    {
        var sink = NewSink();
        var received = new List<double>();
        var logger = new FileLogger();
        Assert.False(logger.TryOpen(sink, default(LogSink.SourceInfo), "AB", new object(), 0, false));

        logger.Options = (sender, x, y, z, status, count, tier, vx, vy) => received.Add(x + y + z + status + count + tier + vx + vy);
        Assert.True(logger.TryOpen(sink, default(LogSink.SourceInfo), "AB", new object(), 0, false));
        Assert.Same(sink, logger.Writer);
        Assert.Equal("AB", logger.Prefix);
        var second = new FileLogger { Options = logger.Options };
        Assert.False(second.TryOpen(sink, default(LogSink.SourceInfo), "AB", new object(), 0, false));

        sink.StartReceiving();
        sink.DispatchPacket(Packet("AB", 1.0));
        Assert.Equal(new[] { 36.0 }, received);

        logger.Close();
        Assert.Null(logger.Writer);
        sink.DispatchPacket(Packet("AB", 1.0));
        Assert.Single(received);
        Assert.True(second.TryOpen(sink, default(LogSink.SourceInfo), "AB", new object(), 0, false));
    }

    [Fact]
    public void FileLoggerWritesReportFalseWhenNothingIsSent()
    {
        var logger = new FileLogger();
        Assert.False(logger.TryWrite("x"));
        Assert.False(logger.TryWriteBytes(new byte[] { 1 }, 0, 1));
        logger.Options = (sender, x, y, z, status, count, tier, vx, vy) => { };
        Assert.True(logger.TryOpen(NewSink(), default(LogSink.SourceInfo), "AB", new object(), 0, false));
        Assert.False(logger.TryWrite("x"));
        Assert.False(logger.TryWriteBytes(new byte[] { 1 }, 0, 1));
    }

    [Fact]
    public void LogSinkHandsOnOnlyWholePacketsOfARegisteredIdWhileRunning()
    {
        var sink = NewSink();
        var received = new List<string>();
        sink.Connect("AB", (s, x, y, z, st, c, t, vx, vy) => received.Add("AB" + x), default(LogSink.SourceInfo), 0, false);
        sink.Connect("CD", (s, x, y, z, st, c, t, vx, vy) => received.Add("CD" + x), default(LogSink.SourceInfo), 0, false);

        sink.DispatchPacket(Packet("AB", 1));
        sink.StartReceiving();
        sink.DispatchPacket(Packet("CD", 2));
        sink.DispatchPacket(Packet("EF", 3));
        byte[] cut = Packet("AB", 4);
        Array.Resize(ref cut, cut.Length - 1);
        sink.DispatchPacket(cut);
        sink.DispatchPacket(Packet("AB", 5));
        Assert.Null(sink.FindDescriptor(Encoding.ASCII.GetBytes("A")));

        sink.CloseLink();
        sink.DispatchPacket(Packet("AB", 6));
        sink.StartReceiving();
        sink.DisconnectAll();
        sink.DispatchPacket(Packet("AB", 7));
        Assert.Equal(new[] { "CD2", "AB5" }, received);
    }

    [Fact]
    public void SerialLinkDoesNotStartTheBluetoothManagerWithoutALicence()
    {
        var link = new SerialLink();
        Assert.Equal("", SerialLink.GetServerAddress());
        Assert.False(link.Connect(null, "SPP", "00:11:22:33:44:55", "", 0));
        Assert.False(link.IsConnected);
        var names = new List<string> { "old" };
        var addresses = new List<string> { "old" };
        Assert.Throws<InvalidOperationException>(() => link.GetAvailableDevices(names, addresses));
        Assert.Empty(names);
        Assert.Empty(addresses);
        Assert.Throws<InvalidOperationException>(() => SerialLink.ShutdownManager());
    }

    [Fact]
    public void SerialLinkReportsAQueuedWriteAndIsNotConnectedAfterDisconnect()
    {
        // Behind the licence check: the link is given a connected stream as Connect would leave it.
        var link = new SerialLink();
        var stream = new MemoryStream();
        typeof(SerialLink).GetField("streamBluetooth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(link, stream);
        typeof(SerialLink).GetField("bPortConnected", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(link, true);
        Assert.True(link.Write(new byte[] { 1, 2, 3 }, 3));
        Assert.True(System.Threading.SpinWait.SpinUntil(() => stream.ToArray().Length == 3, 5000));
        Assert.Equal(new byte[] { 1, 2, 3 }, stream.ToArray());
        link.Disconnect();
        Assert.False(link.IsConnected);
    }

    // A service stream whose writes complete at once, in their caller's thread, and whose reads
    // find the remote side closed.
    private class InstantServiceStream : Franson.BlueTools.ServiceStream
    {
        public int ReadsStarted;
        public readonly MemoryStream Written = new MemoryStream();

        private class Result : Franson.BlueTools.BlueToolsAsyncResult
        {
            public Result(object state) { AsyncState = state; IsCompleted = CompletedSynchronously = true; }
        }

        public static IAsyncResult ResultFor(object state) => new Result(state);
        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            Written.Write(buffer, offset, count);
            IAsyncResult result = new Result(state);
            callback(result);
            return result;
        }
        public override void EndWrite(IAsyncResult asyncResult) { }
        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state) { ReadsStarted++; return new Result(state); }
        public override int EndRead(IAsyncResult asyncResult) => 0;
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }

    [Fact]
    public void SerialLinkWritesOnAfterAWriteThatCompletesAtOnceAndStopsReadingWhenTheRemoteCloses()
    {
        var link = new SerialLink();
        var stream = new InstantServiceStream();
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        typeof(SerialLink).GetField("streamBluetooth", flags).SetValue(link, stream);
        typeof(SerialLink).GetField("bPortConnected", flags).SetValue(link, true);
        Assert.True(link.Write(new byte[] { 1 }, 1));
        Assert.True(link.Write(new byte[] { 2 }, 1));
        Assert.Equal(new byte[] { 1, 2 }, stream.Written.ToArray());

        // A write left pending is not held against the next connection: Connect clears it even
        // when, as here without a licence, it then fails.
        typeof(SerialLink).GetField("bWriteStreamInProgress", flags).SetValue(link, true);
        Assert.False(link.Connect(null, "SPP", "00:11:22:33:44:55", "", 0));
        typeof(SerialLink).GetField("streamBluetooth", flags).SetValue(link, stream);
        typeof(SerialLink).GetField("bPortConnected", flags).SetValue(link, true);
        Assert.True(link.Write(new byte[] { 3 }, 1));

        // A read of no bytes is the remote side closing: no empty data, and no further read.
        int received = 0;
        link.DataReceived += (data, length) => received++;
        typeof(SerialLink).GetMethod("ReadStream", flags).Invoke(link, new object[] { InstantServiceStream.ResultFor(stream) });
        Assert.Equal(0, received);
        Assert.Equal(0, stream.ReadsStarted);
        Assert.False(link.IsConnected);
    }

    [Fact]
    public void ConfigTablesListThePortOptions()
    {
        Assert.Equal(new short[] { 8, 12 }, ConfigTables.ShortValues);
        Assert.Equal(new[] { 9600, 14400, 19200, 38400, 57600, 115200 }, new List<int>(ConfigTables.IntValues).GetRange(1, 6));
        Assert.Equal(new[] { "OnePointFive", "One", "Two" }, Array.ConvertAll(ConfigTables.StopBitsOptions, e => e.Name));
        Assert.Equal(new[] { StopBits.OnePointFive, StopBits.One, StopBits.Two }, Array.ConvertAll(ConfigTables.StopBitsOptions, e => e.StopBits));
        Assert.Equal(new[] { "None", "Even", "Odd" }, Array.ConvertAll(ConfigTables.ParityOptions, e => e.Name));
        Assert.Equal(new[] { Parity.None, Parity.Even, Parity.Odd }, Array.ConvertAll(ConfigTables.ParityOptions, e => e.Parity));
    }
}
