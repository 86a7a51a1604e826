// Stand-in for the DevExpress.XtraEditors.DXErrorProvider namespace (not served here): imported by the
// item picker, which uses nothing from it; the namespace needs one type to exist.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
}
