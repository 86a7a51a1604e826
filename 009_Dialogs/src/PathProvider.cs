using System;
using System.IO;
using System.Windows.Forms;

namespace Dialogs
{
    internal static class PathProvider
    {
        /// <summary>
        /// The per-user data folder of the program: it holds the settings file and the Update
        /// folder.
        /// </summary>
        public static string GetUserProfilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
        }
    }
}
