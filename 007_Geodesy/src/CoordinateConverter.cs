/*
 * Converts a coordinate value to text and back, with a per-axis adjustment and three text layouts.
 * FormatCoordinate first lets NumberParser transform the value for the chosen axis and picks an
 * axis suffix from EmbeddedStringTable. It then renders either a plain number or whole units
 * followed by a padded remainder. ParseCoordinate reverses this by looking for one of two
 * separator characters, scaling the part before it into axis units, and adding or subtracting the
 * part after it. Constants, characters and format fragments come from EmbeddedData and
 * EmbeddedStringTable, and numbers are formatted with NumberParser.Settings.FormatProvider.
 */
using System;


namespace Geodesy {
	public static class
	CoordinateConverter
		{
		public static string
		FormatCoordinate(double value,
				Axis axis,
				CoordinateFormat format, int decimals,
				bool appendSuffix) {
			string
				suffix = EmbeddedStringTable.ReadPackedString(1);

					// The axis is shifted by an embedded offset so the three cases match
					// consecutive axis values. Any other axis keeps the untransformed value and
					// the suffix read above.
					switch ((int)axis -
								EmbeddedData.ReadInt32(3992))
					{
						case 0:



							value = NumberParser.TransformFirstAxis(value);
							 suffix = EmbeddedStringTable.ReadPackedString(4);
							
							break;
						case 1:
							
							value = NumberParser.TransformSecondAxis(value);
							 suffix = EmbeddedStringTable.ReadPackedString(9);
							
							break;
						case 2:
							
							value = NumberParser.TransformThirdAxis(value);
							 suffix = EmbeddedStringTable.ReadPackedString(14);
							
							break;
					}







			switch (format)
			{
				case CoordinateFormat.Decimal:

					// The format string is an embedded prefix followed by the decimal count, so
					// decimals sets how many fraction digits appear.
					string
						result = value.ToString(
						EmbeddedStringTable.ReadPackedString(19) +
						Convert.ToString(decimals),
						NumberParser.Settings.FormatProvider);

					if (appendSuffix)
					{
						result += suffix;
					}

				  	return result;



				case CoordinateFormat.DegreesMinutes:

					// The sign is kept before taking the absolute value because units and
					// remainder are built from the magnitude; the sign only chooses which joining
					// string goes between them.
					int
						sign = System.Math.Sign(value);

					value = System.Math.Abs(value);
					// Rounding happens before the split, so the whole-unit count comes from the
					// already rounded magnitude.
					value = System.Math.Round(value, decimals);

					int
						units = (int)(value /
										  EmbeddedData.ReadDouble(3996));

					double
						remainder = value -
							units*EmbeddedData.ReadInt32(4004);

					result = remainder.ToString(
					EmbeddedStringTable.ReadPackedString(19) +
					Convert.ToString(decimals),
					NumberParser.Settings.FormatProvider);

					// The padding width grows with decimals, so shorter remainders are filled out
					// to a common width with the embedded fill character.
					result = result.PadLeft(
						EmbeddedData.ReadInt32(4008) +
						decimals, (char)
							EmbeddedData.ReadInt32(4012));

					if (sign < EmbeddedData.ReadInt32(4016))
					{

						result = units.ToString()
							+ EmbeddedStringTable.ReadPackedString(22)
							+ result;
					}
					else
					{

						result = units.ToString()
							+ EmbeddedStringTable.ReadPackedString(25)
							+ result;
					}

					if (appendSuffix)
					{
						result += suffix;
					}

					return result;



				case CoordinateFormat.DegreesMinutesSeconds:

					int
						dmsSign = System.Math.Sign(value);

					value = System.Math.Abs(value);
					value = System.Math.Round(value, decimals);

					int
						dmsUnits = (int)(value /
										  EmbeddedData.ReadDouble(4020));
					remainder = value -
										  dmsUnits*EmbeddedData.ReadInt32(4028);

					result = remainder.ToString(
						EmbeddedStringTable.ReadPackedString(19) +
						Convert.ToString(decimals),
						NumberParser.Settings.FormatProvider);

					result = result.PadLeft(
						EmbeddedData.ReadInt32(4032) +
						decimals, (char)
							EmbeddedData.ReadInt32(4036));

					if (dmsSign < EmbeddedData.ReadInt32(4040))
					{

						result = dmsUnits.ToString() +
							EmbeddedStringTable.ReadPackedString(22) + result;

					}
					else
					{

						result = dmsUnits.ToString() +
							EmbeddedStringTable.ReadPackedString(25) + result;
					}

					if (appendSuffix)
					{
						result += suffix;
					}

					return result;
				// A format outside the three handled values yields an empty string rather than an
				// exception.
				default:

					return "";
			}
		}








		public static double
			ParseCoordinate(string text,
					Axis axis,
					CoordinateFormat format, out bool valid) {
			double
			value;

			int
				index;

			// Only two format values get separator handling; every other format goes straight to
			// ParseValue.
			if ((int)format != EmbeddedData.ReadInt32(4044))
			{
				if ((int)format != EmbeddedData.ReadInt32(4048))
				{

					value =
						NumberParser.ParseValue(
							text, axis,
							out valid);

					return value;
				}

				// If this separator is present, the text before it is read as a plain number,
				// scaled and converted to axis units, and the text after it is parsed by
				// ParseValue. Only that second call sets valid.
				index = text.IndexOf((char)
						EmbeddedData.ReadInt32(4052));

				if (index >= EmbeddedData.ReadInt32(4056))
				{
					value =
						NumberParser.ToAxisUnits
						(NumberParser.ParseNumber(
							text.Substring(
								EmbeddedData.ReadInt32(4060),
								index)) * EmbeddedData.ReadDouble(4064),
							axis) +
						NumberParser.ParseValue(
							text.Substring(
								index + EmbeddedData.ReadInt32(4072)),
							axis, out valid);

					return value;
				}

				index = text.IndexOf(
					(char)
						EmbeddedData.ReadInt32(4076));

				if (index >= EmbeddedData.ReadInt32(4080))
				{
					// Unary minus binds to the first term only, so just the scaled whole part is
					// negated. The trailing part is subtracted, so the whole value is negative.
					value =
						-
						NumberParser.ToAxisUnits
						(NumberParser.ParseNumber(
							text.Substring(
								EmbeddedData.ReadInt32(4084),
								index)) * EmbeddedData.ReadDouble(4088),
							axis) -
						NumberParser.ParseValue(
							text.Substring(
								index + EmbeddedData.ReadInt32(4096)),
							axis, out valid);

					return value;
				}

				value =
					NumberParser.ParseValue(
						text, axis,
						out valid);

				return value;
			}

			// Same split as the branch above, for the remaining format, with its own embedded
			// separator character, scale and offsets.
			int
				separator = text.IndexOf(
					(char)
						EmbeddedData.ReadInt32(4100));

			if (separator >= EmbeddedData.ReadInt32(4104))
			{
				value =
					NumberParser.ToAxisUnits
					(NumberParser.ParseNumber(
						text.Substring(
							EmbeddedData.ReadInt32(4108),
							separator)) * EmbeddedData.ReadDouble(4112),
						axis) +
					NumberParser.ParseValue(
						text.Substring(
							separator + EmbeddedData.ReadInt32(4120)),
						axis, out valid);

				return value;
			}

			index = text.IndexOf(
				(char)
					EmbeddedData.ReadInt32(4124));

			// With no first separator, this second character marks a value whose two parts are
			// both negated, as in the matching branch above.
			if (index >= EmbeddedData.ReadInt32(4128))
			{
				value =
					-
					NumberParser.ToAxisUnits
					(NumberParser.ParseNumber(
						text.Substring(
							EmbeddedData.ReadInt32(4132),
							index)) * EmbeddedData.ReadDouble(4136),
						axis) -
					NumberParser.ParseValue(
						text.Substring(
							index +
							EmbeddedData.ReadInt32(4144)),
						axis, out valid);

				return value;
			}

			// Without either separator, the whole text goes to ParseValue.
			value =
				NumberParser.ParseValue(
					text, axis,
					out valid);

			return value;
		}
	}
}
