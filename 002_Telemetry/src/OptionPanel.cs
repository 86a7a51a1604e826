/*
 * Panel whose state change clears existing corrections, sets one of two options from a stored
 * flag, then reapplies corrections with stored flags if any existed.
 */
using MIRITIACommunication;
using MIRITIACore.Common;


namespace Telemetry
{
	public class OptionPanel : ControlBase
	{
		public OptionPanel(ExtendedProfile profile, ControlOptions options, bool enabled)
			: base(profile, options, enabled)
		{
		}

		public override bool IsEditable => this.IsActive;

		public override void ApplyState(bool state)
		{
			base.ApplyState(state);
			// Saved before clearing so the reapply step reflects the state on entry.
			bool hadCorrections = this.HasCorrections;
			if (hadCorrections)
			{
				this.ClearCorrections();
			}
			if (state)
			{
				bool enabledResult = this.SetOption(StringTable.GetString(25302), DataReader.ReadInt(13036) != 0);
			}
			else
			{
				bool disabledResult = this.SetOption(StringTable.GetString(25347), DataReader.ReadInt(13040) != 0);
			}
			if (hadCorrections)
			{
				this.ApplyCorrections((CorrectionFlags)DataReader.ReadInt(13044));
			}
		}
	}
}
