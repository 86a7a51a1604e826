/*
 * Decodes a bit-packed byte frame into a FieldGrid and writes the decoded values to the class's
 * Log. It reads seven scalar fields, then, if the header flags and a range check allow, three
 * parallel arrays of per-index values. Every bit offset, field width, divisor, loop bound and the
 * returned flag comes from ValueTable, and every log label and number format comes from
 * StringTable. The method reads only data and writes only grid and Log.
 */
namespace Dialogs
{
	public abstract partial class RecordParserBase
	{
		protected bool TryDecodeFrame(byte[] data, out FieldGrid grid, bool useFixedLayout)
		{
			// result starts as a table flag and is returned unchanged on every path that does not
			// reach the final assignment, so rejected or partly decoded frames return this value.
			bool result = ValueTable.GetInt(18588) != 0;
			grid = default(FieldGrid);
			// grid is reset and loaded before any field is written, so the caller receives a
			// loaded grid even when decoding stops early.
			grid.Load();
			int bitPos;
			bool isValid;
			// With the fixed layout, the start bit and validity both come straight from the table
			// and the bytes are not inspected; otherwise validity depends on the frame length and
			// one marker byte.
			if (useFixedLayout)
			{
				bitPos = ValueTable.GetInt(18592);
				isValid = ((byte)ValueTable.GetInt(18596) != 0);
			}
			else
			{
				// Because the conditional checks length first, data is indexed only when its
				// length exceeds the table bound; shorter frames take a table value as their
				// validity.
				isValid = ((byte)((data.Length <= ValueTable.GetInt(18600)) ? ValueTable.GetInt(18612) : ((data[ValueTable.GetInt(18604)] == ValueTable.GetInt(18608)) ? 1 : 0)) != 0);
				bitPos = ValueTable.GetInt(18616);
			}
			if (isValid)
			{
				// The bytes become a BitArray from a table start offset, and every later read
				// indexes it at bitPos, so a frame too short for the layout makes the BitArray
				// indexer throw ArgumentOutOfRangeException.
				System.Collections.BitArray bits = BitReader.ToBitArray(data, ValueTable.GetInt(18620), data.Length);
				// The value of this read is discarded; only the separate advance on the next line
				// moves the cursor past it.
				BitReader.ReadUnsigned(bits, bitPos, ValueTable.GetInt(18624));
				bitPos += ValueTable.GetInt(18628);
				// Each field is read at bitPos, and bitPos is then advanced by its own table step,
				// so this read-then-advance order must be kept or every later field shifts.
				grid.HasBoundary = bits[bitPos];
				bitPos += ValueTable.GetInt(18632);
				grid.IsClosed = bits[bitPos];
				bitPos += ValueTable.GetInt(18636);
				int rawValue = BitReader.ReadUnsigned(bits, bitPos, ValueTable.GetInt(18640));
				// Each scaled field is the raw integer divided by a table divisor; for example, a
				// raw value of 250 with a divisor of 100 would give 2.5.
				grid.Scale = (float)rawValue / ValueTable.GetFloat(18644);
				bitPos += ValueTable.GetInt(18652);
				rawValue = BitReader.ReadUnsigned(bits, bitPos, ValueTable.GetInt(18656));
				grid.Offset = (float)rawValue / ValueTable.GetFloat(18660);
				bitPos += ValueTable.GetInt(18668);
				rawValue = BitReader.ReadUnsigned(bits, bitPos, ValueTable.GetInt(18672));
				grid.MinValue = (float)rawValue / ValueTable.GetSingle(18676);
				bitPos += ValueTable.GetInt(18680);
				rawValue = BitReader.ReadUnsigned(bits, bitPos, ValueTable.GetInt(18684));
				grid.MaxValue = (float)rawValue / ValueTable.GetSingle(18688);
				bitPos += ValueTable.GetInt(18692);
				// The remaining three scalars use signed reads, unlike the unsigned reads above.
				rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18696));
				grid.Step = (float)rawValue / ValueTable.GetSingle(18700);
				bitPos += ValueTable.GetInt(18704);
				rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18708));
				grid.Threshold = (float)rawValue / ValueTable.GetSingle(18712);
				bitPos += ValueTable.GetInt(18716);
				rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18720));
				grid.Weight = (float)rawValue / ValueTable.GetSingle(18724);
				bitPos += ValueTable.GetInt(18728);
				// The arrays are decoded only when both MaxValue and MinValue exceed their table
				// thresholds and at least one of the two header bits is set.
				if (grid.MaxValue > ValueTable.GetSingle(18732) && grid.MinValue > ValueTable.GetSingle(18736))
				{
					if (grid.HasBoundary || grid.IsClosed)
					{
						// Each pass reads one Samples, one Heights and one Weights entry for the
						// same i, so the three arrays are interleaved in the bit stream.
						for (int i = ValueTable.GetInt(18740); i < ValueTable.GetInt(18784); i += ValueTable.GetInt(18780))
						{
							rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18744));
							grid.Samples[i] = (float)rawValue / ValueTable.GetSingle(18748);
							bitPos += ValueTable.GetInt(18752);
							rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18756));
							grid.Heights[i] = (float)rawValue / ValueTable.GetSingle(18760);
							bitPos += ValueTable.GetInt(18764);
							rawValue = BitReader.ReadSigned(bits, bitPos, ValueTable.GetInt(18768));
							grid.Weights[i] = (float)rawValue / ValueTable.GetSingle(18772);
							bitPos += ValueTable.GetInt(18776);
						}
						// Logging starts only after all three arrays are filled, and each scalar
						// line joins a label with the value in one shared format.
						this.Log.WriteLine(StringTable.Get(10184));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10203),
							grid.Scale.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10223),
							grid.Offset.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10236),
							grid.MinValue.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10257),
							grid.MaxValue.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10278),
							grid.Step.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10297),
							grid.Threshold.ToString(StringTable.Get(10216))
						}));
						this.Log.WriteLine(string.Concat(new string[]
						{
							StringTable.Get(10316),
							grid.Weight.ToString(StringTable.Get(10216))
						}));
						// Each of the three loops prints four entries per line, starting at a
						// table index and advancing by a table step; for example, start 0, offsets
						// 1 to 3 and step 4 would print entries 0–3, then 4–7.
						int index = ValueTable.GetInt(18788);
						this.Log.WriteLine(StringTable.Get(10331));
						for (int j = ValueTable.GetInt(18792); j < ValueTable.GetInt(18848); j += ValueTable.GetInt(18844))
						{
							Logger logger = this.Log;
							// parts is sized and filled by table indexes, and string.Concat treats
							// any slot left null as empty.
							string[] parts = new string[ValueTable.GetInt(18796)];
							parts[ValueTable.GetInt(18800)] = grid.Samples[index].ToString(StringTable.Get(10216));
							parts[ValueTable.GetInt(18804)] = StringTable.Get(10358);
							parts[ValueTable.GetInt(18808)] = grid.Samples[index + ValueTable.GetInt(18812)].ToString(StringTable.Get(10216));
							parts[ValueTable.GetInt(18816)] = StringTable.Get(10358);
							parts[ValueTable.GetInt(18820)] = grid.Samples[index + ValueTable.GetInt(18824)].ToString(StringTable.Get(10216));
							parts[ValueTable.GetInt(18828)] = StringTable.Get(10358);
							parts[ValueTable.GetInt(18832)] = grid.Samples[index + ValueTable.GetInt(18836)].ToString(StringTable.Get(10216));
							logger.WriteLine(string.Concat(parts));
							index += ValueTable.GetInt(18840);
						}
						index = ValueTable.GetInt(18852);
						this.Log.WriteLine(StringTable.Get(10363));
						for (int k = ValueTable.GetInt(18856); k < ValueTable.GetInt(18912); k += ValueTable.GetInt(18908))
						{
							Logger logger = this.Log;
							string[] parts2 = new string[ValueTable.GetInt(18860)];
							parts2[ValueTable.GetInt(18864)] = grid.Heights[index].ToString(StringTable.Get(10216));
							parts2[ValueTable.GetInt(18868)] = StringTable.Get(10358);
							parts2[ValueTable.GetInt(18872)] = grid.Heights[index + ValueTable.GetInt(18876)].ToString(StringTable.Get(10216));
							parts2[ValueTable.GetInt(18880)] = StringTable.Get(10358);
							parts2[ValueTable.GetInt(18884)] = grid.Heights[index + ValueTable.GetInt(18888)].ToString(StringTable.Get(10216));
							parts2[ValueTable.GetInt(18892)] = StringTable.Get(10358);
							parts2[ValueTable.GetInt(18896)] = grid.Heights[index + ValueTable.GetInt(18900)].ToString(StringTable.Get(10216));
							logger.WriteLine(string.Concat(parts2));
							index += ValueTable.GetInt(18904);
						}
						index = ValueTable.GetInt(18916);
						this.Log.WriteLine(StringTable.Get(10390));
						for (int l = ValueTable.GetInt(18920); l < ValueTable.GetInt(18976); l += ValueTable.GetInt(18972))
						{
							Logger logger = this.Log;
							string[] parts3 = new string[ValueTable.GetInt(18924)];
							parts3[ValueTable.GetInt(18928)] = grid.Weights[index].ToString(StringTable.Get(10216));
							parts3[ValueTable.GetInt(18932)] = StringTable.Get(10358);
							parts3[ValueTable.GetInt(18936)] = grid.Weights[index + ValueTable.GetInt(18940)].ToString(StringTable.Get(10216));
							parts3[ValueTable.GetInt(18944)] = StringTable.Get(10358);
							parts3[ValueTable.GetInt(18948)] = grid.Weights[index + ValueTable.GetInt(18952)].ToString(StringTable.Get(10216));
							parts3[ValueTable.GetInt(18956)] = StringTable.Get(10358);
							parts3[ValueTable.GetInt(18960)] = grid.Weights[index + ValueTable.GetInt(18964)].ToString(StringTable.Get(10216));
							logger.WriteLine(string.Concat(parts3));
							index += ValueTable.GetInt(18968);
						}
						// Only a frame that reaches this point takes its result from this table
						// value instead of the initial one.
						result = (ValueTable.GetInt(18980) != 0);
					}
				}
			}
			return result;
		}
	}
}
