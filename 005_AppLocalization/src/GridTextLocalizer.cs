/*
 * Replaces eleven grid captions with entries from a per-language text array: filter operators,
 * find panel buttons, column sort menu items, the custom filter More button and the multiple-group
 * format. The constructor loads the array once, and GetLocalizedString indexes it with positions
 * from ConstantPool. Unlisted ids and any failed lookup fall back to the base GridLocalizer.
 */
using DevExpress.XtraGrid.Localization;
namespace App.Localization
{
	public class GridTextLocalizer: GridLocalizer
	{
		/// <summary>
		/// Only the constructor assigns this, so switching language means creating another
		/// localizer.
		/// </summary>
		private string[] texts;
		public GridTextLocalizer(int language)
		{
			this.texts = ResourceReader.LoadTexts(language);
		}
		public override string GetLocalizedString(GridStringId id)
		{
			try
			{
				switch(id)
				{
				case GridStringId.OperationAND:
					return this.texts[ConstantPool.GetInt32(1240)];
				case GridStringId.OperationBetween:
					return this.texts[ConstantPool.GetInt32(1244)];
				case GridStringId.OperationEndsWith:
					return this.texts[ConstantPool.GetInt32(1260)];
				case GridStringId.FindOperatorNotContainsAny:
					return this.texts[ConstantPool.GetInt32(1248)];
				case GridStringId.FindControlClearButton:
					return this.texts[ConstantPool.GetInt32(1256)];
				case GridStringId.FindControlFindButton:
					return this.texts[ConstantPool.GetInt32(1268)];
				case GridStringId.OperationIn:
					return this.texts[ConstantPool.GetInt32(1252)];
				case GridStringId.CustomFilterDialogMoreButton:
					return this.texts[ConstantPool.GetInt32(1264)];
				case GridStringId.GroupFormat_Multiple:
					return this.texts[ConstantPool.GetInt32(1280)];
				case GridStringId.MenuColumnSortDescending:
					return this.texts[ConstantPool.GetInt32(1272)];
				case GridStringId.MenuColumnSortAscending:
					return this.texts[ConstantPool.GetInt32(1276)];
				default:
					return base.GetLocalizedString(id);
				}
			}
			catch
			{
				// Any exception from the lookup, such as an index past the end of texts or a null
				// array, returns the built-in text instead of propagating.
				return base.GetLocalizedString(id);
			}
		}
	}
}
