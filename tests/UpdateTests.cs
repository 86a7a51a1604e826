using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dialogs;
using Xunit;

public class UpdateTests
{
    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void NoUpdateIsLaunchedWhenNoneIsWaiting()
    {
        string profile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Assert.False(UpdateManager.ConfirmAndLaunchUpdate("Dialogs", profile));
        Assert.True(Directory.Exists(Path.Combine(profile, "Update")));
    }

    [Fact]
    public void AWaitingNewerUpdateSkipsTheServerCheck()
    {
        string profile = NewFolder();
        Directory.CreateDirectory(Path.Combine(profile, "Update"));
        File.WriteAllText(Path.Combine(profile, "Update", "update.ctr"), "2.0.0.0");
        Assert.False(UpdateManager.RunUpdateCheck(profile, new Version(1, 0), "http://127.0.0.1:1/"));
    }

    [Fact]
    public void VersionsGetATwoDigitLastPart()
    {
        Assert.Equal("2.2.3.09", UpdateManager.FormatVersion("2.2.3.9"));
        Assert.Equal("2.2.3.10", UpdateManager.FormatVersion("2_2_3_10"));
        Assert.Equal("1.5", UpdateManager.FormatVersion("1.5"));
    }

    /// <summary>
    /// Serves the given body to each of a fixed number of requests on 127.0.0.1 and returns the
    /// base address.
    /// </summary>
    private static string Serve(byte[] body, int requests, int announced = -1)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            for (int i = 0; i < requests; i++)
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.ContentLength64 = announced < 0 ? body.Length : announced;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            listener.Stop();
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port + "/";
    }

    [Fact]
    public void DownloadStoresTheUpdaterAndItsController()
    {
        byte[] body = new byte[10000];
        new Random(1).NextBytes(body);
        string profile = NewFolder();
        int mostReceived = 0;
        ActivityState state = UpdateManager.DownloadUpdate("Dialogs", profile, Serve(body, 1), progress => mostReceived = Math.Max(mostReceived, progress.BytesReceived));
        Assert.Equal(ActivityState.OK, state);
        Assert.Equal(body, File.ReadAllBytes(Path.Combine(profile, "Update", "update.exe")));
        Assert.True(File.Exists(Path.Combine(profile, "Update", "update.ctr")));
        Assert.Equal(body.Length, mostReceived);
    }

    [Fact]
    public void AShortDownloadStoresNothing()
    {
        string profile = NewFolder();
        ActivityState state = UpdateManager.DownloadUpdate("Dialogs", profile, Serve(new byte[5000], 1, 10000));
        Assert.Equal(ActivityState.Checksum, state);
        Assert.False(File.Exists(Path.Combine(profile, "Update", "update.exe")));
    }

    [Fact]
    public void ACancelledDownloadStoresNothing()
    {
        string profile = NewFolder();
        ActivityState state = UpdateManager.DownloadUpdate("Dialogs", profile, Serve(new byte[50000], 1), progress => UpdateManager.ClearCancel());
        Assert.Equal(ActivityState.BreakError, state);
        Assert.False(File.Exists(Path.Combine(profile, "Update", "update.exe")));
    }

    [Fact]
    public void InstallLocatorFindsTheFolderNamedInItsConfigFile()
    {
        string config = NewFolder();
        string target = NewFolder();
        string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        try
        {
            Assert.False(new InstallLocator().HasPrimaryPath);
            File.WriteAllLines(Path.Combine(config, "Creston VTPro-e.config"), new[] { "1", "2", "3", "4", "5", Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(target)) });
            Assert.Equal(target, new InstallLocator().PrimaryPath);
            Directory.Delete(target);
            Assert.False(new InstallLocator().HasPrimaryPath);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
        }
    }
}
