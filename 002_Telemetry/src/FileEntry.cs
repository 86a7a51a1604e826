/*
 * Holds one file's name, size and date-time as plain strings, with no parsing or checks on their
 * format.
 */
namespace Telemetry
{
    public class FileEntry
    {
        string _FileName;
        string _FileSize;
        string _FileDateTime;

        /// <summary>
        /// Starts every property as an empty string rather than null.
        /// </summary>
        public FileEntry()
        {
            FileName = "";
            FileSize = "";
            FileDateTime = "";
        }

        /// <summary>
        /// Arguments are stored as passed, null included.
        /// </summary>
        public FileEntry(string fileName,string filesize,string filedate)
        {
            FileName = fileName;
            FileSize = filesize;
            FileDateTime = filedate;

        }

        public string FileName { get => _FileName; set => _FileName = value; }
        public string FileSize { get => _FileSize; set => _FileSize = value; }
        public string FileDateTime { get => _FileDateTime; set => _FileDateTime = value; }

    }
}
