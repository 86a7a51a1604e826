/*
 * Checks a remote server for a newer program version, shows its description, downloads the update
 * package and later launches it, using a local Update folder beneath the given path for the files.
 * A check (RunUpdateCheck, through CheckVersion) stores the server's version in the shared static
 * latestVersion, which the download methods then use to build the versioned server folder, so a
 * check must come first. A successful download writes update.exe plus a controller file holding
 * that version. The controller file drives later runs: its presence suppresses further server
 * checks and lets ConfirmAndLaunchUpdate start the updater.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace Dialogs
{
    public class UpdateManager
    {
        /// <summary>
        /// Asks Windows whether any connection is reported; the returned connection flags are
        /// ignored by IsOnline.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);
        private const string UpdateFolder = @"Update\";       // cartella di destinazione
        private const string ControllerFile = "update.ctr";         // nome del controller
        private const string VersionFile = "updatever.txt";       // nome del file di versione
        private const string DescriptionFile = "update_{0}.rtf";        // nome del file di descrizione
        private const string UpdaterFile = "update.exe";         // nome dell'updater
        /// <summary>
        /// Server root; a version subfolder is appended to it before description and package
        /// downloads.
        /// </summary>
        public const string BaseUrl = @"http://www.update-server.example/Download/Zenith%20Manager/";
        /// <summary>
        /// Shared between the check and the download methods; until CheckVersion succeeds it stays
        /// "0.0", so a download attempted first would target the "0.0/" folder.
        /// </summary>
        private static System.Version latestVersion = new System.Version();
        /// <summary>
        /// Polled by the DownloadFile read loop; setting it to true ends the loop and yields
        /// BreakError.
        /// </summary>
        private static bool cancelRequested;

        /// <summary>
        /// Assigned (not added to) by DownloadUpdate, so each download replaces any earlier
        /// progress handler.
        /// </summary>
        public static event ErrorHandler DownloadProgress;
        // ------------------------------------------------------------------
        // Scarico e verifico la presenza di un aggiornamento
        // ------------------------------------------------------------------
        private static LinkType CheckVersion(System.Version currentVersion, string versionUrl)
        {
            // SystemError stays the result when the version fetch or parse throws, while NetLost
            // means no connection was detected.
            LinkType result = LinkType.SystemError;
            if (IsOnline() == true)
            {
                System.Net.WebClient client = new System.Net.WebClient();
                try
                {
                    // The tick count appended as a query string makes every request URL distinct,
                    // so a cached copy of the version file is not reused.
                    System.Version serverVersion = new System.Version(new StreamReader(client.OpenRead(versionUrl + @"?" + System.DateTime.Now.Ticks.ToString())).ReadToEnd());
                    // A server version equal to or older than the current one leaves CommsError as
                    // the result; only a strictly greater one becomes NewVersion.
                    result = LinkType.CommsError;
                    latestVersion = serverVersion;
                    if (serverVersion > currentVersion)
                    {
                        result = LinkType.NewVersion;
                    }

                    client.Dispose();
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                result = LinkType.NetLost;
            }
            return result;
        }
        private static MemoryStream DownloadDescription(string url, string language)
        {
            MemoryStream result = null;
            try
            {
                WebResponse response = WebRequest.Create(url + string.Format(DescriptionFile, language)).GetResponse();
                Stream responseStream = response.GetResponseStream();
                // The stream is returned with its position at the end of the written data, so
                // callers rewind it before reading.
                result = new MemoryStream();
                byte[] buffer = new byte[4096];
                int read = 0;
                while ((read = responseStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    result.Write(buffer, 0, read);
                }

                responseStream.Close();
                response.Close();
            }
            catch (System.Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Returns true only when the server reports a version newer than currentVersion, raising
        /// onNewVersion with null arguments in that case.
        /// </summary>
        public static bool RunUpdateCheck(string path, System.Version currentVersion, string url, System.EventHandler onNewVersion = null)
        {
            bool result = false;
            bool checkServer = true;
            if (File.Exists(Path.Combine(path, UpdateFolder) + ControllerFile))
            {
                StreamReader reader = new StreamReader(Path.Combine(path, UpdateFolder) + ControllerFile);
                String line = reader.ReadLine();
                reader.Close();
                if (new System.Version(line) > currentVersion)
                {
                    checkServer = false;
                }
            }

            if (checkServer)
            {
                if (CheckVersion(currentVersion, url + VersionFile) == LinkType.NewVersion)
                {
                    if (onNewVersion != null)
                        onNewVersion(null, null);
                    result = true;
                }
            }
            return result;
        }
        // ------------------------------------------------------------------
        // Ricava una versione in formato stringa da una versione con ultimo digit < 10
        // Ad esempio "2.2.3.9" diventa   "2.2.3.09"
        // ------------------------------------------------------------------
        public static string FormatVersion(string version)
        {
            string result = version.ToString();
            result = result.Replace('_', '.');
            if (result.Split('.').Length >= 4)
            {
                string[] parts = result.Split('.');
                parts[3] = parts[3].PadLeft(2, '0');
                result = parts[0];
                for (int index = 1; index < parts.Length; index += 1)
                {
                    result += @"." + parts[index];
                }
            }
            return result;
        }
        // ------------------------------------------------------------------
        // Scarica l'aggiornamento
        // ------------------------------------------------------------------
        public static bool DownloadAndInstall(System.Windows.Forms.Form owner, string caption, string path, System.Version currentVersion, string url, string language)
        {
            bool result = false;
            RtfViewerForm viewer = new RtfViewerForm(language);
            try
            {
                string version = FormatVersion(latestVersion.ToString());
                url = url + version + @"/";
                MemoryStream description = DownloadDescription(url, language);
                if (description == null)
                    description = DownloadDescription(url, @"ZManager.zip");

                if (description != null)
                    description.Position = 0;

                viewer.LoadRtf(caption, latestVersion, description);
                if (viewer.ShowDialog(owner) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!Directory.Exists(Path.Combine(path, UpdateFolder)))
                    {
                        Directory.CreateDirectory(Path.Combine(path, UpdateFolder));
                    }
                    // The saved copy keeps the update_{language}.rtf name inside the Update
                    // folder.
                    FileStream file = new FileStream(Path.Combine(path, UpdateFolder) + string.Format(DescriptionFile, language), FileMode.Create, FileAccess.Write);
                    description.WriteTo(file);
                    file.Close();
                    result = true;
                }

                if (description != null)
                    description.Close();

            }
            catch (System.Exception)
            {
                result = false;
            }
            finally
            {
                // Runs on every path so the viewer form is released even if loading or showing
                // throws.
                viewer.Close();
                viewer.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Downloads Zmanager.zip from the versioned folder of latestVersion and, on success, keeps
        /// a versioned copy of the updater next to it.
        /// </summary>
        public static ActivityState DownloadUpdate(string caption, string path, string url, ErrorHandler progressHandler = null)
        {
            string version = FormatVersion(latestVersion.ToString());

            url = url + version + "/";
            DownloadProgress = progressHandler;
            ActivityState state = DownloadFile(url + "Zmanager.zip", path);
            if (state == ActivityState.OK)
            {
                string updater = Path.Combine(path, UpdateFolder) + UpdaterFile;
                if (File.Exists(updater))
                {
                    File.Copy(updater, Path.Combine(path, UpdateFolder) + "update_" + version + ".exe", true);
                }
            }
            return state;

        }
        /// <summary>
        /// Sets the flag polled by the DownloadFile loop, so calling it during a download ends that
        /// download with BreakError.
        /// </summary>
        public static void ClearCancel()
        {
            cancelRequested = true;
        }
        /// <summary>
        /// Reads the whole response into memory, reporting progress after each chunk, and writes
        /// files only when the byte count matches the advertised length.
        /// </summary>
        private static ActivityState DownloadFile(string fileUrl, string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                if (!Directory.Exists(Path.Combine(path, UpdateFolder)))
                {
                    Directory.CreateDirectory(Path.Combine(path, UpdateFolder));
                }
                // Reset at the start so an earlier cancellation does not stop this download.
                cancelRequested = false;
                byte[] data = new byte[0];
                WebResponse response = ((HttpWebRequest)HttpWebRequest.Create(fileUrl + @"?x=" + System.DateTime.Now.Ticks.ToString())).GetResponse();
                Stream responseStream = response.GetResponseStream();
                byte[] buffer = new byte[4096];
                // When the server sends no length, ContentLength is -1, so the received length
                // never matches and the result is Checksum.
                int totalLength = (int)response.ContentLength;
                DownloadProgressEventArgs progress = new DownloadProgressEventArgs();
                progress.BytesReceived = 0;
                progress.TotalBytes = totalLength;
                if (DownloadProgress != null)
                {
                    DownloadProgress(progress);
                }
                bool complete = false;
                MemoryStream received = new MemoryStream();
                do
                {
                    int read = responseStream.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        // Completion means the stream ended with exactly the advertised number of
                        // bytes; a shorter or longer body is not complete.
                        if (received.Length == totalLength)
                        {
                            complete = true;
                        }

                        progress.BytesReceived = (int)received.Length;
                        progress.TotalBytes = totalLength;
                        if (DownloadProgress != null)
                        {
                            DownloadProgress(progress);
                        }
                        break;
                    }
                    else
                    {
                        received.Write(buffer, 0, read);
                        // Counts bytes as they arrive, while the end-of-stream branch resets the
                        // count from the buffer length.
                        progress.BytesReceived = (progress.BytesReceived + read);
                        progress.TotalBytes = totalLength;
                        if (DownloadProgress != null)
                        {
                            DownloadProgress(progress);
                        }
                    }
                } while (cancelRequested != true);
                data = received.ToArray();
                responseStream.Close();
                received.Close();
                if (cancelRequested == true)
                {
                    return ActivityState.BreakError;
                }
                else
                {
                    // Reports the last progress values once more after the loop, so the final
                    // state is reported twice on a normal finish.
                    if (DownloadProgress != null)
                    {
                        DownloadProgress(progress);
                    }
                    if (complete == true)
                    {
                        // The downloaded bytes are stored under the updater name, update.exe, in
                        // the Update folder.
                        FileStream updaterStream = new FileStream(Path.Combine(path, UpdateFolder) + UpdaterFile, FileMode.Create);
                        updaterStream.Write(data, 0, data.Length);
                        updaterStream.Close();
                        // The controller file is written after the updater, holding latestVersion
                        // as ASCII text, which RunUpdateCheck and ConfirmAndLaunchUpdate later
                        // read or test for.
                        FileStream controllerStream = File.Create(Path.Combine(path, UpdateFolder + ControllerFile));
                        byte[] versionBytes = Encoding.ASCII.GetBytes(latestVersion.ToString());
                        controllerStream.Write(versionBytes, 0, versionBytes.Length);
                        controllerStream.Close();
                        controllerStream.Dispose();
                        return ActivityState.OK;
                    }
                    else
                    {
                        return ActivityState.Checksum;
                    }
                }
            }
            catch (System.Exception)
            {
                // Request, file and directory failures all map to CommsError.
                return ActivityState.CommsError;
            }
        }
        /// <summary>
        /// Launches the stored updater only when a controller file exists and the user confirms;
        /// returns true once confirmed, even if starting the process then throws.
        /// </summary>
        public static bool ConfirmAndLaunchUpdate(string caption, string path)
        {
            if (!Directory.Exists(Path.Combine(path, UpdateFolder)))
            {
                DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(path, UpdateFolder));
            }
            bool result = false;
            if (File.Exists(Path.Combine(path, UpdateFolder) + ControllerFile))
            {
                try
                {
                    if (new MessageDialog(null, ResourceLoader.GetString(39, 1777, "Zenith Manager"), MessageDialog.MessageKind.Information).ShowDialog() == DialogResult.Yes)
                    {
                        result = true;
                        // Deleting the controller before launching means later runs no longer see
                        // a pending update and will check the server again.
                        File.Delete(Path.Combine(path, UpdateFolder) + ControllerFile);
                        String updater = Path.Combine(path, UpdateFolder) + UpdaterFile;
                        Process process = new Process { StartInfo = { FileName = updater } };
                        process.Start();
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return result;
        }
        // ------------------------------------------------------------------
        // controlla se c'è connessione a internet
        // ------------------------------------------------------------------
        public static bool IsOnline()
        {
            bool result = false;
            int flags;
            // A reported connection is only a first filter; actual reachability is then tested
            // with HTTP requests.
            result = InternetGetConnectedState(out flags, 0);
            if (result == true)
            {
                result = false;
                // The counter takes only the values 0 and 3, so at most two hosts are tried, the
                // second only if the first request failed.
                for (int attempt = 0; attempt <= 3; attempt += 3)
                {
                    if (result == false)
                    {
                        WebRequest request;
                        if (attempt == 0)
                        {
                            request = WebRequest.Create(@"http://www.google.com");
                        }
                        else
                        {
                            request = WebRequest.Create(@"http://www.msn.com");
                        }

                        try
                        {
                            request.GetResponse().Close();
                            result = true;
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            return result;
        }
    }
    /// <summary>
    /// Carries the running byte count and the advertised total; TotalBytes is -1 when the server
    /// gave no length.
    /// </summary>
    public class DownloadProgressEventArgs : System.EventArgs
    {
        private int bytesReceived;
        private int totalBytes;
        public DownloadProgressEventArgs()
        {
        }
        public int BytesReceived
        {
            get
            {
                return bytesReceived;
            }
            set
            {
                bytesReceived = value;
            }
        }
        public int TotalBytes
        {
            get
            {
                return totalBytes;
            }
            set
            {
                totalBytes = value;
            }
        }
    }
}
