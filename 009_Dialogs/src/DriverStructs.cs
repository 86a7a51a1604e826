/*
 * Holds groups of settings and state as plain structs and one class, each with a Load method that
 * fills its fields from ValueTable using one fixed hex key per field. Nested values load through
 * their own Load: BodyState and RunRecord call Point3.Load on their Point3 fields, so every
 * embedded point reads the same key set. ParticleState loads in its constructor. The structs need
 * an explicit Load call, and until then their fields hold defaults such as zero, false and null.
 * Point3's comparison methods return booleans that come from table flags, not from the comparison
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dialogs
{
	public struct SimulationSettings
	{
		public double Gravity;
		public double TimeStep;
		public double Stiffness;
		public double Damping;
		public double Restitution;
		public double Friction;
		public double Viscosity;
		public int IterationCount;
		public double Tolerance;
		public double MaxSpeed;
		/// <summary>
		/// Each field reads its own fixed key, so calling Load again overwrites all ten fields with
		/// the same values.
		/// </summary>
		public void Load()
		{
			Gravity = ValueTable.GetDouble(0x3e5c);
			TimeStep = ValueTable.GetDouble(0x3e64);
			Stiffness = ValueTable.GetDouble(0x3e6c);
			Damping = ValueTable.GetDouble(0x3e74);
			Restitution = ValueTable.GetDouble(0x3e7c);
			Friction = ValueTable.GetDouble(0x3e84);
			Viscosity = ValueTable.GetDouble(0x3e8c);
			IterationCount = ValueTable.GetInt32(0x3e94);
			Tolerance = ValueTable.GetDouble(0x3e98);
			MaxSpeed = ValueTable.GetDouble(0x3ea0);
		}
	}

	public struct FieldGrid
	{
		public bool HasBoundary;
		public bool IsClosed;
		public double Scale;
		public double Offset;
		public float MinValue;
		public float MaxValue;
		public float Step;
		public float Threshold;
		public float Weight;
		public float[] Samples;
		public float[] Heights;
		public float[] Weights;
		public void Load()
		{
			// The flags are stored as integers, and any nonzero value becomes true, so 2 and -1
			// both read as true.
			HasBoundary = (ValueTable.GetInt32(0x3ea8) != 0);
			IsClosed = (ValueTable.GetInt32(0x3eac) != 0);
			Scale = ValueTable.GetDouble(0x3eb0);
			Offset = ValueTable.GetDouble(0x3eb8);
			MinValue = ValueTable.GetSingle(0x3ec0);
			MaxValue = ValueTable.GetSingle(0x3ec4);
			Step = ValueTable.GetSingle(0x3ec8);
			Threshold = ValueTable.GetSingle(0x3ecc);
			Weight = ValueTable.GetSingle(0x3ed0);
			// The array lengths come from the table. Each call allocates new zero-filled arrays,
			// so earlier contents are dropped, and other references to the old arrays keep the old
			// data.
			Samples = new float[ValueTable.GetInt32(0x3ed4)];
			Heights = new float[ValueTable.GetInt32(0x3ed8)];
			Weights = new float[ValueTable.GetInt32(0x3edc)];
			// The start index comes from the table once, while end and step are re-read on every
			// pass. Each visited index gets the same three values: start 0, step 2 and end 6 fill
			// indices 0, 2 and 4 and leave 1, 3 and 5 at zero. Every visited index must be below
			// all three array lengths, or an IndexOutOfRangeException is thrown. The loop ends
			// only if the step moves i up toward the end.
			for (int i = ValueTable.GetInt32(0x3ee0); i < ValueTable.GetInt32(0x3ef4); i += ValueTable.GetInt32(0x3ef0))
			{
				Samples[i] = ValueTable.GetSingle(0x3ee4);
				Heights[i] = ValueTable.GetSingle(0x3ee8);
				Weights[i] = ValueTable.GetSingle(0x3eec);
			}
		}
	}

	public struct SensorRecord
	{
		public string Label;
		public double Temperature;
		public double Pressure;
		public double Humidity;
		public double WindSpeed;
		public double Altitude;
		public void Load()
		{
			// Label is reset here rather than read from the table.
			Label = string.Empty;
			Temperature = ValueTable.GetDouble(0x3ef8);
			Pressure = ValueTable.GetDouble(0x3f00);
			Humidity = ValueTable.GetDouble(0x3f08);
			WindSpeed = ValueTable.GetDouble(0x3f10);
			Altitude = ValueTable.GetDouble(0x3f18);
		}
	}

	public struct Point3
	{
		public double X;
		public double Y;
		public double Z;
		
		/// <summary>
		/// A default-constructed Point3 has all coordinates at zero, while this constructor sets
		/// all three explicitly.
		/// </summary>
		public Point3(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
		public void Load()
		{
			X = ValueTable.GetDouble(0x3f20);
			Y = ValueTable.GetDouble(0x3f28);
			Z = ValueTable.GetDouble(0x3f30);
		}
		/// <summary>
		/// Only X and Y are tested, and Z has no effect. If both fall within the first pair of
		/// tolerances, the first flag is returned. Otherwise the second pair is tried, and a third
		/// flag is the fallback. Because the test uses &lt;=, a coordinate exactly at a tolerance
		/// counts as within it.
		/// </summary>
		public bool IsZero()
		{
			if (Math.Abs(X) <= ValueTable.GetDouble(0x3f38))
			{
				if (Math.Abs(Y) <= ValueTable.GetDouble(0x3f40))
				{
					return (ValueTable.GetInt32(0x3f48) != 0);
				}
			}
			if (Math.Abs(X) <= ValueTable.GetDouble(0x3f4c))
			{
				if (Math.Abs(Y) <= ValueTable.GetDouble(0x3f54))
				{
					return (ValueTable.GetInt32(0x3f5c) != 0);
				}
			}
			return ValueTable.GetInt32(0x3f60) != 0;
		}
		/// <summary>
		/// Only X and Y are compared, and Z is ignored. The nested ifs short-circuit, so Y is never
		/// compared when X fails. When both checks pass, one table flag is returned; otherwise a
		/// different flag is returned.
		/// </summary>
		public bool IsClose(Point3 other)
		{
			if (AngleConverter.IsApproximately(X, other.X, ValueTable.GetDouble(0x3f64)))
			{
				if (AngleConverter.IsApproximately(Y, other.Y, ValueTable.GetDouble(0x3f6c)))
				{
					return ValueTable.GetInt32(0x3f74) != 0;
				}
			}
			return ValueTable.GetInt32(0x3f78) != 0;
		}
		/// <summary>
		/// Works like IsClose but also requires Z to pass its own check before returning the match
		/// flag.
		/// </summary>
		public bool IsCloseIn3D(Point3 other)
		{
			if (AngleConverter.IsApproximately(X, other.X, ValueTable.GetDouble(0x3f7c)))
			{
				if (AngleConverter.IsApproximately(Y, other.Y, ValueTable.GetDouble(0x3f84)))
				{
					if (AngleConverter.IsApproximately(Z, other.Z, ValueTable.GetDouble(0x3f8c)))
					{
						return ValueTable.GetInt32(0x3f94) != 0;
					}
				}
			}
			return ValueTable.GetInt32(0x3f98) != 0;
		}
	}

	struct BodyState
	{
		public bool IsActive;
		public Point3 Position;
		public Point3 Velocity;
		public double Radius;
		public double Mass;
		public bool IsFixed;
		public bool IsVisible;
		public bool IsCollidable;
		/// <summary>
		/// Position.Load() and Velocity.Load() mutate the stored fields in place because they are
		/// fields. If they were turned into properties, these calls would update temporary copies
		/// instead.
		/// </summary>
		public void Load()
		{
			IsActive = (ValueTable.GetInt32(0x3f9c) != 0);
			Position.Load();
			Velocity.Load();
			Mass = ValueTable.GetDouble(0x3fa0);
			IsFixed = (ValueTable.GetInt32(0x3fa8) != 0);
			IsVisible = (ValueTable.GetInt32(0x3fac) != 0);
			IsCollidable = (ValueTable.GetInt32(0x3fb0) != 0);
		}
	}

	public class ParticleState
	{
		public float Brightness;
		public float Contrast;
		public float Hue;
		public float Saturation;
		public SignalQuality Kind;
		public float Opacity;
		public float Gloss;
		public float Roughness;
		public float Emission;
		public short Layer;
		public double Age;
		public double Friction;
		public double Restitution;
		public double Elasticity;
		public double Drag;
		public double Lift;
		public short Priority;
		
		/// <summary>
		/// Construction always reads the table, so every new ParticleState starts filled.
		/// </summary>
		public ParticleState()
		{
			Load();
		}
		
		public void Load()
		{
			Brightness = ValueTable.GetSingle(0x3fb4);
			Contrast = ValueTable.GetSingle(0x3fb8);
			Hue = ValueTable.GetSingle(0x3fbc);
			Saturation = ValueTable.GetSingle(0x3fc0);
			// Casting an int to an enum keeps any value, even one that matches no named member.
			Kind = (SignalQuality)ValueTable.GetInt32(0x3fc4);
			Opacity = ValueTable.GetSingle(0x3fc8);
			Gloss = ValueTable.GetSingle(0x3fcc);
			Roughness = ValueTable.GetSingle(0x3fd0);
			Emission = ValueTable.GetSingle(0x3fd4);
			// Narrowing to short keeps the low 16 bits in the default unchecked context, so 70000
			// becomes 4464.
			Layer = (short)ValueTable.GetInt32(0x3fd8);
			Age = ValueTable.GetDouble(0x3fdc);
			Friction = ValueTable.GetDouble(0x3fe4);
			Restitution = ValueTable.GetDouble(0x3fec);
			Elasticity = ValueTable.GetDouble(0x3ff4);
			Drag = ValueTable.GetDouble(0x3ffc);
			Lift = ValueTable.GetDouble(0x4004);
			Priority = (short)ValueTable.GetInt32(0x400c);
		}
	}

	struct RunRecord
	{
		public bool IsPaused;
		public bool IsLooping;
		public short Stage;
		public Point3 Origin;
		public short Index;
		public short Rank;
		public short Tier;
		public short Level;
		public short Group;
		public float Sensitivity;
		public float Bias;
		public float Gain;
		public float Offset;
		public SignalQuality Kind;
		public float Brightness;
		public float Hue;
		public float Contrast;
		public float Saturation;
		public DateTime StartTime;
		public DateTime EndTime;
		public List<double> Samples;
		public List<double> Errors;
		public List<double> Deltas;
		public double Alpha;
		public double Beta;
		public double Gamma;
		public double Delta;
		public double Epsilon;
		public double Zeta;
		public float Scale;
		public void Load()
		{
			IsLooping = (ValueTable.GetInt32(0x4010) != 0);
			IsPaused = (ValueTable.GetInt32(0x4014) != 0);
			Stage = (short)ValueTable.GetInt32(0x4018);
			Origin.Load();
			Index = (short)ValueTable.GetInt32(0x401c);
			Rank = (short)ValueTable.GetInt32(0x4020);
			Tier = (short)ValueTable.GetInt32(0x4024);
			Level = (short)ValueTable.GetInt32(0x4028);
			Group = (short)ValueTable.GetInt32(0x402c);
			Sensitivity = ValueTable.GetSingle(0x4030);
			Bias = ValueTable.GetSingle(0x4034);
			Gain = ValueTable.GetSingle(0x4038);
			Offset = ValueTable.GetSingle(0x403c);
			Kind = (SignalQuality)ValueTable.GetInt32(0x4040);
			Brightness = ValueTable.GetSingle(0x4044);
			Contrast = ValueTable.GetSingle(0x4048);
			Hue = ValueTable.GetSingle(0x404c);
			Saturation = ValueTable.GetSingle(0x4050);
			// DateTime(long) counts 100-nanosecond ticks from DateTime.MinValue, and the int is
			// widened to long. That caps the result at int.MaxValue ticks, about 214.7 seconds
			// past MinValue, and a negative value throws ArgumentOutOfRangeException.
			StartTime = new DateTime(ValueTable.GetInt32(0x4054));
			EndTime = new DateTime(ValueTable.GetInt32(0x4058));
			// Only Samples is checked, because the three lists are always created and cleared
			// together, so Errors and Deltas are non-null whenever Samples is. Lists are reference
			// types, so struct copies made after creation share them, and clearing through one
			// copy empties the lists seen by all of them.
			if (Samples == null)
			{
				Samples = new List<double>();
				Errors = new List<double>();
				Deltas = new List<double>();
			}
			else
			{
				Samples.Clear();
				Errors.Clear();
				Deltas.Clear();
			}
			Alpha = ValueTable.GetDouble(0x405c);
			Beta = ValueTable.GetDouble(0x4064);
			Gamma = ValueTable.GetDouble(0x406c);
			Delta = ValueTable.GetDouble(0x4074);
			Epsilon = ValueTable.GetDouble(0x407c);
			Zeta = ValueTable.GetDouble(0x4084);
			Scale = ValueTable.GetSingle(0x408c);
		}
	}

	struct ControlFlags
	{
		public bool IsEnabled;
		public bool IsDebug;
		public int Retries;
		public bool IsRecording;
		public bool IsSuspended;
		public float Threshold;
		public float Tolerance;
		public bool IsInverted;
		public float Speed;
		public bool IsReversed;
		public int Limit;
		public bool IsLocked;
		public float Duration;
		public bool IsLatched;
		/// <summary>
		/// Nonzero integers become true for the boolean fields, while Retries and Limit keep the
		/// raw integer as read.
		/// </summary>
		public void Load()
		{
			IsEnabled = (ValueTable.GetInt32(0x4090) != 0);
			IsDebug = (ValueTable.GetInt32(0x4094) != 0);
			Retries = ValueTable.GetInt32(0x4098);
			IsRecording = (ValueTable.GetInt32(0x409c) != 0);
			IsSuspended = (ValueTable.GetInt32(0x40a0) != 0);
			Threshold = ValueTable.GetSingle(0x40a4);
			Tolerance = ValueTable.GetSingle(0x40a8);
			IsInverted = (ValueTable.GetInt32(0x40ac) != 0);
			Speed = ValueTable.GetSingle(0x40b0);
			IsReversed = (ValueTable.GetInt32(0x40b4) != 0);
			Limit = ValueTable.GetInt32(0x40b8);
			IsLocked = (ValueTable.GetInt32(0x40bc) != 0);
			Duration = ValueTable.GetSingle(0x40c0);
			IsLatched = (ValueTable.GetInt32(0x40c4) != 0);
		}
	}
}
