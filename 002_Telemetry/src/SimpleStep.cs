using MIRITIA;
using MIRITIA.Math;

namespace Telemetry
{
    public class SimpleStep : BaseLogger
	{
		public SimpleStep(ExtendedProfile profile, ControlOptions options, bool enabled) : base(profile, options, enabled)
		{
		}
		/// <summary>
		/// Each step only advances Logger2; no position is touched.
		/// </summary>
		protected override void OnStep()
		{
			Logger2.Advance();
		}
	}
}
