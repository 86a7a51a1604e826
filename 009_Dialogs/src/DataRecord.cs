/*
 * Holds one flat, serializable record of settings fields, and treats its payload string as a list
 * of numeric segments split on a single separator character. The constructor gives every enum,
 * short, int and bool field a value read from ValueTable by a fixed id, and sets every string to
 * empty. ReplaceSegment and TryGetSegment both split payload the same way; ReplaceSegment then
 * writes the joined list back into payload. The expression-bodied properties at the end expose the
 * same fields under other names, without copying them.
 */
using System;

namespace Dialogs
{
	[System.Serializable]
	public partial class DataRecord
	{
		/// <summary>
		/// The constructor runs before any object-initializer assignments, so Clone's new instance
		/// first receives these table defaults and then has each one overwritten from the source.
		/// </summary>
		public DataRecord()
		{
			this.kind = (FixMode)ValueTable.GetInt32(34603);
			this.counter = new LookupKey();
			this.accumulator = new ExtendedLookupKey();
			this.title = "";
			this.mode = (CorrectionFormat)ValueTable.GetInt32(34607);
			this.width = (short)ValueTable.GetInt32(34611);
			this.height = (short)ValueTable.GetInt32(34615);
			this.depth = (short)ValueTable.GetInt32(34619);
			this.offset = (short)ValueTable.GetInt32(34623);
			this.isEnabled = (ValueTable.GetInt32(34627) != 0);
			this.payload = "";
			this.footer = "";
			this.level = (short)ValueTable.GetInt32(34631);
			this.priority = (MessageType)ValueTable.GetInt32(34635);
			this.layout = (TrackingState)ValueTable.GetInt32(34639);
			this.isLocked = (ValueTable.GetInt32(34643) != 0);
			this.retryCount = ValueTable.GetInt32(34647);
			this.isHidden = (ValueTable.GetInt32(34651) != 0);
			this.marker = (AntennaRole)ValueTable.GetInt32(34655);
			this.isDirty = (ValueTable.GetInt32(34659) != 0);
			this.name = "";
			this.description = "";
			this.isReadOnly = (ValueTable.GetInt32(34663) != 0);
			this.channel = (short)ValueTable.GetInt32(34667);
			this.isSelected = (ValueTable.GetInt32(34671) != 0);
			this.sortOrder = (short)ValueTable.GetInt32(34675);
			this.tag = "";
		}

		/// <summary>
		/// Shallow copy: counter, accumulator and the strings are shared with the source, not
		/// duplicated.
		/// </summary>
		public DataRecord Clone()
		{
			return new DataRecord
			{
				kind = this.kind,
				counter = this.counter,
				accumulator = this.accumulator,
				title = this.title,
				mode = this.mode,
				width = this.width,
				height = this.height,
				depth = this.depth,
				payload = this.payload,
				offset = this.offset,
				isEnabled = this.isEnabled,
				footer = this.footer,
				level = this.level,
				priority = this.priority,
				layout = this.layout,
				isLocked = this.isLocked,
				retryCount = this.retryCount,
				isHidden = this.isHidden,
				marker = this.marker,
				isDirty = this.isDirty,
				name = this.name,
				description = this.description,
				isReadOnly = this.isReadOnly,
				channel = this.channel,
				isSelected = this.isSelected,
				sortOrder = this.sortOrder,
				tag = this.tag
			};
		}

		/// <summary>
		/// Gives one table-read result when kind equals either of two table-read FixMode values,
		/// and another result for every other kind; it never looks at any other field.
		/// </summary>
		public bool IsSpecialKind()
		{
			bool result;
			if (this.kind != (FixMode)ValueTable.GetInt32(34527))
			{
				if (this.kind != (FixMode)ValueTable.GetInt32(34531))
				{
					result = (ValueTable.GetInt32(34539) != 0);
					return result;
				}
			}
			result = (ValueTable.GetInt32(34535) != 0);
			return result;
		}

		public bool ReplaceSegment(short index, double value)
		{
			// Builds a one-slot separator array whose length, index and character all come from
			// ValueTable; TryGetSegment builds its array the same way but from different ids.
			char[] separators = new char[ValueTable.GetInt32(34543)];
			separators[ValueTable.GetInt32(34547)] = (char)ValueTable.GetInt32(34551);
			string[] segments = this.payload.Split(separators);
			// Payload is changed only when index is above the table lower bound and below the
			// segment count; with three segments, index 3 leaves payload untouched.
			if (index > ValueTable.GetInt32(34555))
			{
				if ((int)index < segments.Length)
				{
					// double.ToString uses the current culture, so the decimal separator written
					// into payload follows the machine's settings.
					segments[(int)index] = value.ToString();
					string text = "";
					// Segments are rejoined with a StringTable string placed before every segment
					// except the one at i == 0, so no separator leads the result.
					for (int i = ValueTable.GetInt32(34559); i < segments.Length; i += ValueTable.GetInt32(34563))
					{
						if (i == 0)
						{
							text = segments[i];
						}
						else
						{
							text += StringTable.GetString(19472);
							text += segments[i];
						}
					}
					this.payload = text;
				}
			}
			// The return value comes from the table alone, whether or not payload was changed.
			return ValueTable.GetInt32(34567) != 0;
		}

		public bool TryGetSegment(short index, out double value)
		{
			// Value gets a table default first, so the out parameter is always assigned, even on
			// the failing path.
			value = ValueTable.GetDouble(34571);
			string text = this.payload;
			char[] separators = new char[ValueTable.GetInt32(34579)];
			separators[ValueTable.GetInt32(34583)] = (char)ValueTable.GetInt32(34587);
			string[] segments = text.Split(separators);
			bool result;
			// These are the same bounds ReplaceSegment checks; the short index is widened to int
			// before it is compared with the array length.
			if (index > ValueTable.GetInt32(34591) && (int)index < segments.Length)
			{
				value = Convert.ToDouble(segments[(int)index]);
				result = (ValueTable.GetInt32(34595) != 0);
			}
			else
			{
				result = (ValueTable.GetInt32(34599) != 0);
			}
			return result;
		}

		public FixMode kind;

		public LookupKey counter;

		public ExtendedLookupKey accumulator;

		public string title;

		public CorrectionFormat mode;

		public short width;

		public string payload;

		public string footer;

		public short height;

		public short depth;

		public short offset;

		public bool isEnabled;

		public short level;

		public MessageType priority;

		public TrackingState layout;

		public bool isLocked;

		public int retryCount;

		public bool isHidden;

		public AntennaRole marker;

		public bool isDirty;

		public string name;

		public string description;

		public bool isReadOnly;

		public short channel;

		public bool isSelected;

		public short sortOrder;

		public string tag;

		// The names the correction-settings tree reads the record by.
		public LookupKey Station => counter;
		public ExtendedLookupKey Server => accumulator;
		public string ConnectionType => title;
		public TrackingState TrackingState => layout;
		public CorrectionFormat Format => mode;
		public bool HasAccount => isDirty;
		public string AccountName => name;
		public string AccountId => description;
		public short Channel => channel;
		public string ChannelFrequencies => payload;
		/// <summary>
		/// The short fields width, height and depth are widened to int here, so readers see the
		/// same values with no loss.
		/// </summary>
		public int RadioProtocol => width;
		public int Modulation => height;
		public int PowerLevel => depth;
		public bool ErrorCorrection => isEnabled;
		public bool HasStationId => isLocked;
		public string StationId => footer;
		public bool UseSecondary => isSelected;
		public short SecondaryPort => sortOrder;
		public string SecondaryHost => tag;
	}
}
