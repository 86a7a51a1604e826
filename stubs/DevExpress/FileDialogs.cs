// Stand-in for DevExpress.XtraEditors.XtraOpenFileDialog and XtraSaveFileDialog (not served here):
// components that hand on to the Windows Forms open and save file dialogs.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public abstract class XtraFileDialogBase<T> : Component where T : FileDialog, new()
    {
        protected readonly T dialog = new T();

        protected XtraFileDialogBase(IContainer container)
        {
            container?.Add(this);
        }

        public string FileName { get => dialog.FileName; set => dialog.FileName = value; }
        public string Filter { get => dialog.Filter; set => dialog.Filter = value; }
        public string InitialDirectory { get => dialog.InitialDirectory; set => dialog.InitialDirectory = value; }
        public int FilterIndex { get => dialog.FilterIndex; set => dialog.FilterIndex = value; }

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

    public class XtraOpenFileDialog : XtraFileDialogBase<OpenFileDialog>
    {
        public XtraOpenFileDialog(IContainer container) : base(container)
        {
        }

        public string[] FileNames => dialog.FileNames;
        public bool Multiselect { get => dialog.Multiselect; set => dialog.Multiselect = value; }
    }

    public class XtraSaveFileDialog : XtraFileDialogBase<SaveFileDialog>
    {
        public XtraSaveFileDialog(IContainer container) : base(container)
        {
        }
    }
}
