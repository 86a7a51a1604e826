// Stand-in for the DevExpress editor view infos and accessibility objects (not served here): the
// registry names them for each editor; the stand-in controls lay themselves out as Windows Forms
// controls, so they hold nothing.
namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
    }

    public class GridLookUpEditBaseViewInfo : ButtonEditViewInfo
    {
    }

    public class ToggleSwitchViewInfo : BaseEditViewInfo
    {
    }
}

namespace DevExpress.Accessibility
{
    public class ButtonEditAccessible
    {
    }
}
