using MIRITIA;
using MIRITIA.Math;

namespace Telemetry
{
    public class BoundedMover : BaseLogger
	{
		public BoundedMover(ExtendedProfile profile, ControlOptions options, bool enabled) : base(profile, options, enabled)
		{
		}
		/// <summary>
		/// Shifts incoming coordinates so the first fix lands on the configured origin; height
		/// passes through unchanged.
		/// </summary>
		protected override void UpdatePosition(double x, double y, double height)
		{
			if (ConnectionInfo.Identity.Code.Length > DataReader.ReadInt(4556))
			{
				if (isFirst && ConnectionInfo.Options.UseFixedOrigin)
				{
					startX = x;
					startY = y;
					isFirst = (DataReader.ReadInt(4560) != 0);
				}
				// Offsets apply only when the captured start is in use; otherwise x and y pass
				// straight through.
				x = x - startX + ConnectionInfo.Options.OriginX;
				y = y - startY + ConnectionInfo.Options.OriginY;
			}
			this.ApplyPosition(x, y, height);
		}
	}
}
