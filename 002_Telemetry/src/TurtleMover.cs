using MIRITIA;
using MIRITIA.Math;
using System;

namespace Telemetry
{
    public class TurtleMover : BaseLogger
	{
		private bool initialized;
		private double x;
		private double y;
		private double speed;
		private double heading;
		public TurtleMover(ExtendedProfile profile, ControlOptions options, bool enabled) : base(profile, options, enabled)
		{
			this.initialized = (DataReader.ReadInt(4668) != 0);
			this.x = DataReader.ReadDouble(4672);
			this.y = DataReader.ReadDouble(4680);
			this.speed = DataReader.ReadDouble(4688);
			this.heading = DataReader.ReadDouble(4696);
		}
		protected override void UpdatePosition(double inputX, double inputY, double height)
		{
			if (ConnectionInfo.Identity.Code.Length > DataReader.ReadInt(4564))
			{
				// The first update only places the position, at the fixed origin or the incoming
				// fix, without moving it.
				if (!this.initialized)
				{
					this.initialized = (DataReader.ReadInt(4568) != 0);
					if (ConnectionInfo.Options.UseFixedOrigin)
					{
						this.x = ConnectionInfo.Options.OriginX;
						this.y = ConnectionInfo.Options.OriginY;
					}
					else
					{
						this.x = inputX;
						this.y = inputY;
					}
				}
				else
				{
					// Heading is used as radians by Cos and Sin; each update moves the position by
					// one speed-scaled step along it.
					double num = System.Math.Cos(this.heading) * this.speed / DataReader.ReadDouble(4572);
					double num2 = System.Math.Sin(this.heading) * this.speed / DataReader.ReadDouble(4580);
					this.x += num;
					this.y += num2;
				}
				this.ApplyPosition(this.x, this.y, height);
				return;
			}
			// When the gate fails, the receiver fix passes through and the simulated state stays
			// unchanged.
			this.ApplyPosition(inputX, inputY, height);
		}
		public void Forward()
		{
			// Speed grows only while below the configured limit, so one step can overshoot it by
			// at most one increment.
			if (this.speed < DataReader.ReadDouble(4588))
			{
				this.speed += DataReader.ReadDouble(4596);
				Viewport.ShowMotion(DataReader.ReadInt(4604) != 0, this.heading, DataReader.ReadInt(4608) != 0, this.speed);
			}
		}
		public void Backward()
		{
			if (this.speed > DataReader.ReadDouble(4612))
			{
				this.speed -= DataReader.ReadDouble(4620);
				Viewport.ShowMotion(DataReader.ReadInt(4628) != 0, this.heading, DataReader.ReadInt(4632) != 0, this.speed);
			}
		}
		public void TurnLeft()
		{
			// Heading is never wrapped, so repeated turns let it grow without bound.
			this.heading -= DataReader.ReadDouble(4636);
			Viewport.ShowMotion(DataReader.ReadInt(4644) != 0, this.heading, DataReader.ReadInt(4648) != 0, this.speed);
		}
		public void TurnRight()
		{
			this.heading += DataReader.ReadDouble(4652);
			Viewport.ShowMotion(DataReader.ReadInt(4660) != 0, this.heading, DataReader.ReadInt(4664) != 0, this.speed);
		}
	}
}
