using System.Net;
using System.Net.Sockets;
using System.Text;
using Dialogs;
using Xunit;

public class DriversTests
{
    [Fact]
    public void PositionReportSplitsAnAngleIntoDegreesMinutesAndRoundedSeconds()
    {
        AngleConverter.ToDegMinSec(48.5125, 2, out double degrees, out double minutes, out double seconds);
        Assert.Equal(new[] { 48.0, 30.0, 45.0 }, new[] { degrees, minutes, Seconds(seconds) });

        // 59.9999 seconds round up to a whole minute, and that minute to a whole degree.
        AngleConverter.ToDegMinSec(-(10 + 59 / 60.0 + 59.9999 / 3600.0), 2, out degrees, out minutes, out seconds);
        Assert.Equal(new[] { -11.0, 0.0, 0.0 }, new[] { degrees, minutes, Seconds(seconds) });

        // Only the degrees carry the sign: the report writes the minutes after them as they are.
        AngleConverter.ToDegMinSec(-0.5, 0, out degrees, out minutes, out seconds);
        Assert.Equal(new[] { 30.0, 0.0 }, new[] { minutes, Seconds(seconds) });
    }

    private static double Seconds(double seconds) => System.Math.Round(seconds, 6);

    [Fact]
    public void CorrectionBytesReachTheReceiverUnchanged()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var logger = new Logger(false) { Timeout = 5000 };
        Assert.True(logger.Open("localhost", ((IPEndPoint)listener.LocalEndpoint).Port, Encoding.ASCII));
        Socket receiver = listener.AcceptSocket();

        byte[] correction = { 0xD3, 0x00, 0x13, 0x3E, 0xD7, 0xFF };
        Assert.True(logger.TrySend(correction));
        Assert.Equal(correction, Receive(receiver, correction.Length));
        logger.Close();
        listener.Stop();
    }

    private static byte[] Receive(Socket socket, int count)
    {
        var data = new byte[count];
        int done = 0;
        while (done < count)
        {
            done += socket.Receive(data, done, count - done, SocketFlags.None);
        }
        return data;
    }
}
