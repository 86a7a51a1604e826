using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    /// <summary>
    /// The main window of the program.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// The user's settings; the program loads them before the window exists.
        /// </summary>
        public static AppSettings _MyRegistry;

        private readonly MenuStrip mainMenu = new MenuStrip();

        public MainForm()
        {
            Text = Application.ProductName;
            ClientSize = new System.Drawing.Size(800, 600);
            MainMenuStrip = mainMenu;
            Controls.Add(mainMenu);
        }
    }
}
