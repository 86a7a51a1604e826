using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace Dialogs
{
    /// <summary>
    /// Paints the switch of a SwitchButtonRepositoryItem with the item's button appearance.
    /// </summary>
    public class SwitchButtonPainter : ToggleSwitchPainter
    {
        protected override AppearanceObject GetButtonAppearance(ToggleSwitch edit) => (edit.Properties as SwitchButtonRepositoryItem)?.ButtonAppearance ?? base.GetButtonAppearance(edit);
    }
}
