/*
 * Provides a toggle-switch editor registered under "SwitchButton" and drawn by
 * SwitchButtonPainter. It centers the glyph and carries a separate ButtonAppearance whose fore
 * color defaults to white.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
    [UserRepositoryItem("RegisterSwitchButtonEditor")]
    public class SwitchButtonRepositoryItem : RepositoryItemToggleSwitch
    {
        private AppearanceObject buttonAppearance;

        public const string SwitchButtonEditName = "SwitchButton";

        public override string EditorTypeName => "SwitchButton";

        /// <summary>
        /// Returning a constant means the glyph is always centered, whatever alignment is set
        /// elsewhere.
        /// </summary>
        public override HorzAlignment GlyphAlignment => HorzAlignment.Center;

        static SwitchButtonRepositoryItem()
        {
            RegisterSwitchButtonEditor();
        }

        public SwitchButtonRepositoryItem()
        {
            // UseForeColor is set so the white fore color takes effect instead of the default
            // appearance color.
            buttonAppearance = new AppearanceObject(new AppearanceDefault());
            buttonAppearance.ForeColor = Color.White;
            buttonAppearance.Options.UseForeColor = true;
        }

        public static void RegisterSwitchButtonEditor()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("SwitchButton", typeof(SwitchButtonEditControl), typeof(SwitchButtonRepositoryItem), typeof(DevExpress.XtraEditors.ViewInfo.ToggleSwitchViewInfo), new SwitchButtonPainter(), true));
        }

        public AppearanceObject ButtonAppearance
        {
            get
            {
                return buttonAppearance;
            }
            // The setter stores the given object itself, so two items assigned the same appearance
            // share it.
            set
            {
                buttonAppearance = value;
            }
        }

        /// <summary>
        /// Only base settings are copied; ButtonAppearance keeps whatever this instance already
        /// holds.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
