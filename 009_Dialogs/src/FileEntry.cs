/*
 * Holds one file-list row as three text values (name, size and date-time), stored without parsing
 * or checks.
 */
namespace Dialogs
{
    public class FileEntry
    {
        private string fileName;
        private string fileSize;
        private string fileDateTime;

        /// <summary>
        /// Starts each field as an empty string, so a default entry never reads back null.
        /// </summary>
        public FileEntry()
        {
            FileName = "";
            FileSize = "";
            FileDateTime = "";
        }

        /// <summary>
        /// Keeps the arguments unchanged, so a null argument stays null.
        /// </summary>
        public FileEntry(string name, string size, string dateTime)
        {
            FileName = name;
            FileSize = size;
            FileDateTime = dateTime;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Size is text, so sorting or arithmetic on it must parse it first.
        /// </summary>
        public string FileSize
        {
            get
            {
                return fileSize;
            }
            set
            {
                fileSize = value;
            }
        }

        public string FileDateTime
        {
            get
            {
                return fileDateTime;
            }
            set
            {
                fileDateTime = value;
            }
        }
    }
}
