// Stand-in for DevExpress.XtraEditors.CheckEdit (not served here): a Windows Forms check box with the
// editor's settings.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
    }
}
