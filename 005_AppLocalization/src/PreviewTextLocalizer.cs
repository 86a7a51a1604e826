/*
 * Supplies print preview captions from a per-language text array: ribbon tab names, toolbar
 * buttons, navigation menu items, build and export captions, color picker labels and the skin-file
 * error messages. The constructor loads the array once for the chosen language. Each call to
 * GetLocalizedString picks an entry by a position obtained from ConstantPool. One id is assembled
 * from two entries joined with two StringPool strings. Ids not handled here, and any failure while
 * reading the array, return the base PreviewLocalizer text.
 */
using DevExpress.XtraPrinting.Localization;
namespace App.Localization
{
	public class PreviewTextLocalizer: PreviewLocalizer
	{
		/// <summary>
		/// Held for the life of the instance, and only the constructor assigns it, so switching
		/// language means creating another localizer.
		/// </summary>
		private string[] texts;
		public PreviewTextLocalizer(int language)
		{
			// Nothing is checked here. A null or short array surfaces later as an exception inside
			// GetLocalizedString, where it is caught.
			this.texts = ResourceReader.LoadTexts(language);
		}
		/// <summary>
		/// Each listed id maps to one position in texts. Positions do not follow the order of the
		/// cases, so each case must be read on its own rather than inferred from its neighbours.
		/// </summary>
		public override string GetLocalizedString(PreviewStringId id)
		{
			try
			{
				switch(id)
				{
				case PreviewStringId.TabName_File:
					return this.texts[ConstantPool.GetInt32(1336)];
				case PreviewStringId.TabName_Page:
					return this.texts[ConstantPool.GetInt32(1340)];
				case PreviewStringId.ToolBar_FirstPageButton:
					return this.texts[ConstantPool.GetInt32(1356)];
				case PreviewStringId.ToolBar_PreviousPageButton:
					return this.texts[ConstantPool.GetInt32(1360)];
				case PreviewStringId.ToolBar_NextPageButton:
					return this.texts[ConstantPool.GetInt32(1364)];
				case PreviewStringId.ToolBar_LastPageButton:
					return this.texts[ConstantPool.GetInt32(1380)];
				case PreviewStringId.ToolBar_MultiplePagesButton:
					return this.texts[ConstantPool.GetInt32(1372)];
				case PreviewStringId.ToolBar_PageSetupButton:
					return this.texts[ConstantPool.GetInt32(1376)];
				case PreviewStringId.ToolBar_EditPageHF:
					return this.texts[ConstantPool.GetInt32(1384)];
				case PreviewStringId.ToolBar_ZoomOut:
					return this.texts[ConstantPool.GetInt32(1392)];
				case PreviewStringId.ToolBar_ZoomIn:
					return this.texts[ConstantPool.GetInt32(1404)];
				case PreviewStringId.ToolBar_ZoomTrackBar:
					return this.texts[ConstantPool.GetInt32(1420)];
				case PreviewStringId.ToolBar_PrintButton:
					return this.texts[ConstantPool.GetInt32(1436)];
				case PreviewStringId.ToolBar_SavePageButton:
					return this.texts[ConstantPool.GetInt32(1448)];
				case PreviewStringId.ToolBar_ExportFileButton:
					return this.texts[ConstantPool.GetInt32(1460)];
				case PreviewStringId.ToolBar_FindButton:
					return this.texts[ConstantPool.GetInt32(1472)];
				case PreviewStringId.ToolBar_Scale:
					return this.texts[ConstantPool.GetInt32(1484)];
				case PreviewStringId.TabName_BuildAndExport:
					return this.texts[ConstantPool.GetInt32(1496)];
				case PreviewStringId.Build_MetroColorPaletteCaption:
					return this.texts[ConstantPool.GetInt32(1508)];
				case PreviewStringId.Build_MetroTextColorCaption:
					return this.texts[ConstantPool.GetInt32(1520)];
				case PreviewStringId.Build_MetroFontFamilyCaption:
					return this.texts[ConstantPool.GetInt32(1532)];
				case PreviewStringId.Build_TextAlignmentCaption:
					return this.texts[ConstantPool.GetInt32(1544)];
				case PreviewStringId.Build_FontSizeCaption:
					return this.texts[ConstantPool.GetInt32(1556)];
				// Built in four parts, in this order: a texts entry, a StringPool string, a second
				// texts entry, then another StringPool string. If either texts index fails, the
				// whole message falls back to the base text rather than returning a partial
				// string.
				case PreviewStringId.TBBadSkinFileFormat:
					return string.Concat(this.texts[ConstantPool.GetInt32(1488)], StringPool.GetString(1760), this.texts[ConstantPool.GetInt32(1492)], StringPool.GetString(1771));
				case PreviewStringId.ToolBar_FitToWidth:
					return this.texts[ConstantPool.GetInt32(1500)];
				case PreviewStringId.ToolBar_FitToPage:
					return this.texts[ConstantPool.GetInt32(1504)];
				case PreviewStringId.DocumentMap_Caption:
					return this.texts[ConstantPool.GetInt32(1536)];
				case PreviewStringId.Menu_GoToPage:
					return this.texts[ConstantPool.GetInt32(1516)];
				case PreviewStringId.Menu_GoToFirstPage:
					return this.texts[ConstantPool.GetInt32(1512)];
				case PreviewStringId.Menu_GoToLastPage:
					return this.texts[ConstantPool.GetInt32(1524)];
				case PreviewStringId.Menu_GoToNextPage:
					return this.texts[ConstantPool.GetInt32(1540)];
				case PreviewStringId.Menu_GoToPreviousPage:
					return this.texts[ConstantPool.GetInt32(1552)];
				case PreviewStringId.PopupMenu_GoToPage:
					return this.texts[ConstantPool.GetInt32(1548)];
				case PreviewStringId.CustomMargins:
					return this.texts[ConstantPool.GetInt32(1564)];
				// The plain bad-skin message is a single entry, unlike the format variant above.
				case PreviewStringId.TBBadSkinFile:
					return this.texts[ConstantPool.GetInt32(1568)];
				case PreviewStringId.PSMoreColors:
					return this.texts[ConstantPool.GetInt32(1572)];
				case PreviewStringId.PSTextColor:
					return this.texts[ConstantPool.GetInt32(1576)];
				case PreviewStringId.PSAutomaticColor:
					return this.texts[ConstantPool.GetInt32(1580)];
				case PreviewStringId.TabName_View:
					return this.texts[ConstantPool.GetInt32(1584)];
				case PreviewStringId.Menu_View_OnePage:
					return this.texts[ConstantPool.GetInt32(1588)];
				case PreviewStringId.Scale_Actual:
					return this.texts[ConstantPool.GetInt32(1592)];
				// Ids not listed never consult texts, so they keep the library's default wording
				// whatever language was loaded.
				default:
					return base.GetLocalizedString(id);
				}
			}
			catch
			{
				// Catches every exception thrown while indexing texts or building the concatenated
				// message. A bad text table therefore degrades to default captions instead of
				// failing the caller.
				return base.GetLocalizedString(id);
			}
		}
	}
}
