// Stand-in for DevExpress.XtraEditors.XtraForm (not served here): a plain Windows Forms form with the
// skinned form's appearance and border-effect settings.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            if (WindowsFormsSettings.DefaultFont != null)
            {
                Font = WindowsFormsSettings.DefaultFont;
            }
        }

        public FormBorderEffect FormBorderEffect { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
