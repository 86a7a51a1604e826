/*
 * Serializable value with a caption, a range, and a value whose set flag is updated on its first
 * assignment.
 */
namespace Dialogs
{
	[System.Serializable]
	public struct Measurement
	{
		public bool IsSet
		{
			get
			{
				return this.isSet;
			}
			set
			{
				this.isSet = value;
			}
		}

		public double Value
		{
			get
			{
				return this.currentValue;
			}
			set
			{
				if (!this.isSet)
				{
					// Before the flag is first set, each assignment sets it by comparing two
					// things: whether the new value equals the current one, and a flag read from
					// the table; once true, only IsSet can clear it.
					this.isSet = (this.currentValue == value == (ValueTable.GetInt32(34679) != 0));
				}
				this.currentValue = value;
			}
		}

		private bool isSet;

		public string caption;

		public double minimum;

		public double maximum;

		private double currentValue;

		// The name the profile wizard reads the value by.
		public double Reference => Value;
	}
}
