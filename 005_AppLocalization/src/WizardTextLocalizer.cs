/*
 * Replaces the wizard's Back, Cancel, Finish and Next button captions with resource texts read
 * through ResourceReader on each call. Other ids use the base WizardLocalizer.
 */
using DevExpress.XtraWizard.Localization;
namespace App.Localization
{
	public class WizardTextLocalizer: WizardLocalizer
	{
		public override string GetLocalizedString(WizardStringId id)
		{
			// There is no try block here, so a failing lookup propagates to the caller.
			switch(id)
			{
			case WizardStringId.BackText:
				return ResourceReader.GetText(ResourceKey.WizBackButton);
			case WizardStringId.CancelText:
				return ResourceReader.GetText(ResourceKey.WizCancelButton);
			case WizardStringId.FinishText:
				return ResourceReader.GetText(ResourceKey.WizFinishButton);
			case WizardStringId.NextText:
				return ResourceReader.GetText(ResourceKey.WizNextButton);
			default:
				return base.GetLocalizedString(id);
			}
		}
	}
}
