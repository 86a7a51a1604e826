using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dialogs
{
	public abstract partial class RecordParserBase
	{
		/// <summary>
		/// The default reports no flag and sets it to 0.
		/// </summary>
		public virtual bool TryReadFlag(out byte flag)
		{
			flag = 0;
			return false;
		}

        protected virtual void Reset()
		{
		}

        /// <summary>
        /// The default reports inactive.
        /// </summary>
        public virtual bool IsActive
        {
            get
            {
                return false;
            }
        }

		public virtual void OnStart()
		{
		}
		public virtual void OnStop()
		{
		}

		public virtual void SetFirstFlag(bool value)
		{
		}

		public virtual void SetSecondFlag(bool value)
		{
		}

		public virtual void SetThirdFlag(bool value)
		{
		}
		public virtual void SetFourthFlag(bool value)
		{
		}
		public virtual void SetFifthFlag(bool value)
		{
		}
		public virtual void SetFirstValue(int value)
		{
		}
		public virtual void SetSecondValue(int value)
		{
		}
		/// <summary>
		/// The default empties the caller's list even though it returns false.
		/// </summary>
		public virtual bool TryLoadNames(List<string> names)
		{
			names.Clear();
			return false;
		}
		public virtual void OnCommit()
		{
		}
        /// <summary>
        /// The default version is 0.
        /// </summary>
        public virtual short Version
		{
            get
            {
                return 0;
            }
		}

		public virtual void OnFinish()
		{
		}

		/// <summary>
		/// Accepts only packets whose first byte is 5, and skips that byte by starting at bit 8. An
		/// empty packet or any other leading byte yields no handler calls.
		/// </summary>
		protected void ParseRecords(byte[] data)
		{
			if (data.Length == 0)
				return;
			if (data[0] != 5)
				return;
			BitArray bits = BitReader.ToBitArray(data, 0, data.Length);
			int bitPos = 8;
			int bytePos = 0;
			while (bitPos < bits.Length)
			{
				// The 2-bit length field limits each record to a length of 0 to 3. It sits one bit
				// into the record header, followed by a 6-bit type.
				int length = BitReader.ReadUnsigned(bits, bitPos + 1, 2);
				int recordType = BitReader.ReadUnsigned(bits, bitPos + 1 + 2, 6);
				if (bytePos + length + 1 + 4 > data.Length)
				{
					break;
				}
				if (recordType == 0)
				{
					SimulationSettings settings;
					// The record is copied at offset 5 into a buffer of length + 9 bytes. For
					// length 2, that is 8 bytes copied into an 11-byte buffer.
					byte[] record = new byte[length + 5 + 4];
					Array.Copy(data, bytePos, record, 5, length + 2 + 4);
					if (TryParseFirst(record, out settings, true))
					{
						RaiseClosing(settings);
					}
				}
				else if (recordType == 1)
				{
					FieldGrid grid;
					byte[] record = new byte[length + 5 + 4];
					Array.Copy(data, bytePos, record, 5, length + 2 + 4);
					if (TryDecodeFrame(record, out grid, true))
					{
						HandleFieldGrid(grid);
					}
				}
				else if (recordType == 2)
				{
					SensorRecord sensor;
					byte[] record = new byte[length + 5 + 4];
					Array.Copy(data, bytePos, record, 5, length + 2 + 4);
					if (TryParseFrame(record, out sensor, true))
					{
						HandleSensorRecord(sensor);
					}
				}
				// Every record advances by length + 5 bytes, whatever its type, so unknown types
				// are skipped without losing position. For length 2, that is 7 bytes, or 56 bits.
				bytePos += length + 1 + 4;
				// This bit offset must stay equal to bytePos * 8 + 8, because the two cursors are
				// kept separately.
				bitPos += (1 + length + 4) * 8;
			}
		}

		protected bool TryParseFirst(byte[] data, out SimulationSettings settings, bool embedded)
		{
			settings = new SimulationSettings();
			// Fields not decoded below keep whatever Load supplied.
			settings.Load();
			BitArray bits;
			int pos;
			// Embedded records have no leading tag byte. Standalone data must start with byte 6.
			if (embedded)
			{
				pos = 0;
			}
			else
			{
				if ((data.Length <= 0) || (data[0] != 6))
				{
					return false;
				}
				pos = 8;
			}
			bits = BitReader.ToBitArray(data, 0, data.Length);
			int firstCount = BitReader.ReadUnsigned(bits, pos, 8);
			// Skips a length-prefixed block of firstCount bytes. Its content is never read.
			pos += 8 + firstCount * 8;
			int secondCount = BitReader.ReadUnsigned(bits, pos, 2);
			pos += 2 + secondCount * 8;
			int reserved1 = BitReader.ReadUnsigned(bits, pos, 8);
			pos += 8;
			int reserved2 = BitReader.ReadUnsigned(bits, pos, 8);
			pos += 8;
			int reserved3 = BitReader.ReadUnsigned(bits, pos, 8);
			pos += 8;
			int reserved4 = BitReader.ReadUnsigned(bits, pos, 8);
			pos += 8;
			settings.IterationCount = BitReader.ReadUnsigned(bits, pos, 7);
			pos += 7;
			int rawA = BitReader.ReadSigned(bits, pos, 31);
			pos += 31;
			int rawB = BitReader.ReadSigned(bits, pos, 24);
			pos += 31;
			int rawC = BitReader.ReadUnsigned(bits, pos, 5);
			pos += 5;
			int rawD = BitReader.ReadUnsigned(bits, pos, 4);
			pos += 4;
			int rawGravity = BitReader.ReadSigned(bits, pos, 4);
			// Each scaled value is raw / 10000, and some are sign-inverted. A raw value of -3 here
			// gives a gravity of 0.0003.
			settings.Gravity = (-rawGravity) / 1E+04;
			pos += 5;
			int rawTimeStep = BitReader.ReadSigned(bits, pos, 4);
			settings.TimeStep = (-rawTimeStep) / 1E+04;
			pos += 4;
			int rawStiffness = BitReader.ReadSigned(bits, pos, 4);
			settings.Stiffness = (-rawStiffness) / 1E+04;
			pos += 4;
			int rawDamping = BitReader.ReadSigned(bits, pos, 4);
			settings.Damping = rawDamping / 1E+04;
			pos += 4;
			int rawRestitution = BitReader.ReadSigned(bits, pos, 4);
			settings.Restitution = rawRestitution / 1E+04;
			pos += 4;
			int rawFriction = BitReader.ReadSigned(bits, pos, 4);
			settings.Friction = rawFriction / 1E+04;
			pos += 4;
			int rawViscosity = BitReader.ReadSigned(bits, pos, 4);
			settings.Viscosity = (-rawViscosity) / 1E+04;
			pos += 4;
			double extra1 = BitReader.ReadSigned(bits, pos, 4) / 1E+04;
			pos += 4;
			double extra2 = BitReader.ReadSigned(bits, pos, 4) / 1E+04;
			pos += 4;
			int rawTolerance = BitReader.ReadSigned(bits, pos, 4);
			// Tolerances are stored as small offsets from 40009. A raw value of 5 gives
			// 40009.0005.
			settings.Tolerance = (double)rawTolerance / 10000.0 + 40009.0;
			pos += 4;
			double secondTolerance = (double)BitReader.ReadSigned(bits, pos, 4) / 10000.0 + 40009.0;
			pos += 4;
			// MaxSpeed depends on both tolerances, so it must be computed after both are read.
			settings.MaxSpeed = 40009.0 / ((settings.Tolerance - secondTolerance) / settings.Tolerance);
			BitReader.ReadSigned(bits, pos, 4);
			BitReader.ReadSigned(bits, pos, 4);
			Log.WriteLine(StringTable.Get(10020));
			Log.WriteLine(StringTable.Get(10039) + settings.Gravity.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10061) + settings.TimeStep.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10078) + settings.Stiffness.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10095) + settings.Damping.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10108) + settings.Restitution.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10121) + settings.Friction.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10134) + settings.Viscosity.ToString(StringTable.Get(10056)));
			Log.WriteLine(StringTable.Get(10149) + settings.IterationCount + "");
			return true;
		}
	}
}
