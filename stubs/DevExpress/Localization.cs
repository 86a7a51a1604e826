// Stand-in for the DevExpress localizer bases (grid, editors, print preview, wizard): not served here.
// Each keeps one active localizer; the base text of an id is the id's name.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        PageInfoOf, PrintControl_PageOf, XtraMessageBoxNoButtonText, XtraMessageBoxOkButtonText,
        XtraMessageBoxCancelButtonText, XtraMessageBoxYesButtonText, XtraMessageBoxIgnoreButtonText,
        Find_ClearButton, CommandColumnCancelButtonToolTip
    }

    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string GetLocalizedString(StringId id) => id.ToString();
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        OperationAND, OperationBetween, OperationEndsWith, FindOperatorNotContainsAny, FindControlClearButton,
        FindControlFindButton, OperationIn, CustomFilterDialogMoreButton, GroupFormat_Multiple,
        MenuColumnSortDescending, MenuColumnSortAscending
    }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        public virtual string GetLocalizedString(GridStringId id) => id.ToString();
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId
    {
        TabName_File, TabName_Page, TabName_View, TabName_BuildAndExport, ToolBar_FirstPageButton,
        ToolBar_PreviousPageButton, ToolBar_NextPageButton, ToolBar_LastPageButton, ToolBar_MultiplePagesButton,
        ToolBar_PrintButton, ToolBar_PageSetupButton, ToolBar_EditPageHF, ToolBar_ExportFileButton,
        ToolBar_FindButton, ToolBar_FitToPage, ToolBar_FitToWidth, ToolBar_SavePageButton, ToolBar_Scale,
        ToolBar_ZoomIn, ToolBar_ZoomOut, ToolBar_ZoomTrackBar, Build_FontSizeCaption, Build_MetroColorPaletteCaption,
        Build_MetroFontFamilyCaption, Build_MetroTextColorCaption, Build_TextAlignmentCaption, TBBadSkinFileFormat,
        TBBadSkinFile, DocumentMap_Caption, Menu_GoToFirstPage, Menu_GoToLastPage, Menu_GoToNextPage,
        Menu_GoToPage, Menu_GoToPreviousPage, Menu_View_OnePage, PopupMenu_GoToPage, CustomMargins,
        PSAutomaticColor, PSMoreColors, PSTextColor, Scale_Actual
    }

    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; } = new PreviewLocalizer();

        public virtual string GetLocalizedString(PreviewStringId id) => id.ToString();
    }
}

namespace DevExpress.XtraWizard.Localization
{
    public enum WizardStringId
    {
        BackText, CancelText, FinishText, NextText
    }

    public class WizardLocalizer
    {
        public static WizardLocalizer Active { get; set; } = new WizardLocalizer();

        public virtual string GetLocalizedString(WizardStringId id) => id.ToString();
    }
}
