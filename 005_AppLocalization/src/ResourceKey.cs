namespace App.Localization
{
	/// <summary>
	/// Keys of the single texts the localizers read; each key names the phrase group that holds
	/// its text.
	/// </summary>
	public enum ResourceKey
	{
		PageMIRITIAText,
		PageControlpageText,
		MessageBoxNoButtonText,
		MessageBoxButtonText,
		MessageBoxCancelButtonText,
		MessageBoxYesButtonText,
		MessageBoxIgnoreButtonText,
		Find_ClearButtonText,
		CommandColumCancelToolTipText,
		WizBackButton,
		WizCancelButton,
		WizFinishButton,
		WizNextButton
	}
}
