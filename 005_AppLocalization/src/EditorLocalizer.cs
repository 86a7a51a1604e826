/*
 * Supplies DevExpress editor strings from the application's resource texts: message box button
 * captions, the find-panel clear button, page-of captions and a command column cancel tooltip.
 * GetLocalizedString maps nine StringId values to ResourceKey entries. When StringResolver is set,
 * each of those texts passes through it before being returned. All other ids fall back to the base
 * Localizer.
 */
using DevExpress.XtraEditors.Controls;
namespace App.Localization
{
	public class EditorLocalizer: Localizer
	{
		/// <summary>
		/// Optional public hook that can be assigned at any time. It receives the id and the
		/// resource text, and its return value is what the caller gets, so it may replace the
		/// default text entirely.
		/// </summary>
		public LocalizedStringHandler StringResolver;
		public EditorLocalizer()
		{
			// Starting as null makes GetLocalizedString use the plain resource lookup until a
			// handler is assigned.
			this.StringResolver = null;
		}
		/// <summary>
		/// A listed id returns its resource text, or the handler's output for that text when a
		/// handler exists. The two switches must list the same ids and keys, or an id's text would
		/// change depending on whether StringResolver is set.
		/// </summary>
		public override string GetLocalizedString(StringId id)
		{
			if(this.StringResolver != null)
			{
				switch(id)
				{
				case StringId.PageInfoOf:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.PageMIRITIAText));
				case StringId.PrintControl_PageOf:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.PageControlpageText));
				case StringId.XtraMessageBoxNoButtonText:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.MessageBoxNoButtonText));
				case StringId.XtraMessageBoxOkButtonText:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.MessageBoxButtonText));
				case StringId.XtraMessageBoxCancelButtonText:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.MessageBoxCancelButtonText));
				case StringId.XtraMessageBoxYesButtonText:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.MessageBoxYesButtonText));
				case StringId.XtraMessageBoxIgnoreButtonText:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.MessageBoxIgnoreButtonText));
				case StringId.Find_ClearButton:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.Find_ClearButtonText));
				case StringId.CommandColumnCancelButtonToolTip:
					return this.StringResolver(id, ResourceReader.GetText(ResourceKey.CommandColumCancelToolTipText));
				// Unlisted ids skip the handler and get the base Localizer text, even while
				// StringResolver is set.
				default:
					return base.GetLocalizedString(id);
				}
			}
			switch(id)
			{
			case StringId.PageInfoOf:
				return ResourceReader.GetText(ResourceKey.PageMIRITIAText);
			case StringId.PrintControl_PageOf:
				return ResourceReader.GetText(ResourceKey.PageControlpageText);
			case StringId.XtraMessageBoxNoButtonText:
				return ResourceReader.GetText(ResourceKey.MessageBoxNoButtonText);
			case StringId.XtraMessageBoxOkButtonText:
				// The OK button reads MessageBoxButtonText, the key without a button name in it,
				// in both switches.
				return ResourceReader.GetText(ResourceKey.MessageBoxButtonText);
			case StringId.XtraMessageBoxCancelButtonText:
				return ResourceReader.GetText(ResourceKey.MessageBoxCancelButtonText);
			case StringId.XtraMessageBoxYesButtonText:
				return ResourceReader.GetText(ResourceKey.MessageBoxYesButtonText);
			case StringId.XtraMessageBoxIgnoreButtonText:
				return ResourceReader.GetText(ResourceKey.MessageBoxIgnoreButtonText);
			case StringId.Find_ClearButton:
				return ResourceReader.GetText(ResourceKey.Find_ClearButtonText);
			case StringId.CommandColumnCancelButtonToolTip:
				return ResourceReader.GetText(ResourceKey.CommandColumCancelToolTipText);
			}
			return base.GetLocalizedString(id);
		}
	}
}
