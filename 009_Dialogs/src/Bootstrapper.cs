using System.IO;
using System.Windows.Forms;

namespace Dialogs
{
    internal static class Bootstrapper
    {
        /// <summary>
        /// Deletes the program's own temporary folder, named after the product under the user's
        /// temporary path, with all it holds.
        /// </summary>
        public static void Clear_Temp_Files()
        {
            string folder = Path.Combine(Path.GetTempPath(), Application.ProductName);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
