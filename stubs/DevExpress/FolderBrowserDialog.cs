// Stand-in for DevExpress.XtraEditors.XtraFolderBrowserDialog (not served here): the Windows Forms
// folder browser, its title shown as the browser's description.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public XtraFolderBrowserDialog(IContainer container)
        {
            container?.Add(this);
        }

        public string Title
        {
            get => dialog.Description;
            set => dialog.Description = value;
        }

        public string SelectedPath
        {
            get => dialog.SelectedPath;
            set => dialog.SelectedPath = value;
        }

        public DialogResult ShowDialog() => dialog.ShowDialog();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
