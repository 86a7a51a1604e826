/*
 * Turns fixed-width numeric text fields into numbers in base units. A field whose length matches
 * one of two accepted widths is cut to its digit run and stripped of leading pad characters. It
 * takes its sign from a marker position, is parsed by NumberParser, and is then scaled and
 * converted according to a unit character at a fixed position. ParseLength chooses among several
 * unit codes, including a packed degree-minute-second form and a feet conversion, while
 * ParseShortLength always treats the value as gradians. Inputs of any other length return the
 * embedded default unchanged.
 */
namespace Geodesy
{
	public static class LengthParser
	{
		public static double ParseLength(string input)
		{
			// Default returned for any input whose length matches neither accepted width; such
			// inputs raise no exception here.
			double result = EmbeddedData.ReadDouble(3676);
			if (input.Length == EmbeddedData.ReadInt32(3684) || input.Length == EmbeddedData.ReadInt32(3688))
			{
				// The digit run's length depends on which of the two widths arrived, so both
				// record forms are read from the same start position.
				int length = EmbeddedData.ReadInt32(3692);
				if (input.Length == EmbeddedData.ReadInt32(3696))
				{
					length = EmbeddedData.ReadInt32(3700);
				}
				int sign = EmbeddedData.ReadInt32(3704);
				// A char compared with an int is compared by its UTF-16 code, so the embedded
				// value is a character code; any other character at that position keeps the
				// default sign.
				if (input[EmbeddedData.ReadInt32(3708)] == EmbeddedData.ReadInt32(3712))
				{
					sign = EmbeddedData.ReadInt32(3716);
				}
				string text = input.Substring(EmbeddedData.ReadInt32(3720), length);
				// Skips leading pad characters: the first character that differs starts the kept
				// text. If every character is padding, the loop ends without cutting and the whole
				// run is kept.
				for (int i = EmbeddedData.ReadInt32(3724); i < text.Length; i += EmbeddedData.ReadInt32(3732))
				{
					if (text[i] != EmbeddedData.ReadInt32(3728))
					{
						text = text.Substring(i);
						break;
					}
				}
				// This signed value is the final result when no unit code below matches; each
				// matched branch rescales or replaces it.
				result = NumberParser.ParseNumber(text) * sign;
				// Unit codes are tested in this order and the first match wins, so later codes are
				// only checked when every earlier test fails.
				if (input[EmbeddedData.ReadInt32(3736)] == EmbeddedData.ReadInt32(3740))
				{
					result /= EmbeddedData.ReadDouble(3744);
				}
				else
				{
					if (input[EmbeddedData.ReadInt32(3752)] == EmbeddedData.ReadInt32(3756))
					{
						result = NumberParser.FeetToMeters(result / EmbeddedData.ReadDouble(3760));
					}
					else
					{
						if (input[EmbeddedData.ReadInt32(3768)] == EmbeddedData.ReadInt32(3772))
						{
							result = AngleConversions.GradiansToRadians(result / EmbeddedData.ReadDouble(3776));
						}
						else
						{
							if (input[EmbeddedData.ReadInt32(3784)] == EmbeddedData.ReadInt32(3788))
							{
								result = AngleConversions.DegreesToRadians(result / EmbeddedData.ReadDouble(3792));
							}
							else
							{
								// Packed angle branch: result is not reused. The digit run is
								// split from its right end into second, minute and degree groups,
								// each taking a fixed width or whatever is left when the text is
								// shorter.
								if (input[EmbeddedData.ReadInt32(3800)] == EmbeddedData.ReadInt32(3804))
								{
									int digits = EmbeddedData.ReadInt32(3808);
									if (text.Length >= EmbeddedData.ReadInt32(3812))
									{
										digits = EmbeddedData.ReadInt32(3816);
									}
									else
									{
										digits = text.Length;
									}
									// The seconds group is scaled by an embedded divisor, then
									// those digits are dropped so the minutes group is taken from
									// the new right end.
									double seconds = NumberParser.ParseNumber(text.Substring(text.Length - digits, digits)) / EmbeddedData.ReadDouble(3820);
									text = text.Substring(EmbeddedData.ReadInt32(3828), text.Length - digits);
									if (text.Length >= EmbeddedData.ReadInt32(3832))
									{
										digits = EmbeddedData.ReadInt32(3836);
									}
									else
									{
										digits = text.Length;
									}
									// Minutes are taken unscaled here and divided later, when all
									// three parts are combined into degrees.
									double minutes = NumberParser.ParseNumber(text.Substring(text.Length - digits, digits));
									text = text.Substring(EmbeddedData.ReadInt32(3840), text.Length - digits);
									if (text.Length >= EmbeddedData.ReadInt32(3844))
									{
										digits = EmbeddedData.ReadInt32(3848);
									}
									else
									{
										digits = text.Length;
									}
									double degrees = EmbeddedData.ReadDouble(3852);
									if (text.Length >= digits)
									{
										degrees = NumberParser.ParseNumber(text.Substring(text.Length - digits, digits));
									}
									// The digit groups are unsigned, so the sign is applied to the
									// degree, minute and second parts alike. This keeps all three
									// parts on the same side of zero.
									result = AngleConversions.DegreesToRadians(degrees * sign + minutes / EmbeddedData.ReadDouble(3860) * sign + seconds / EmbeddedData.ReadDouble(3868) * sign);
								}
								else
								{
									if (input[EmbeddedData.ReadInt32(3876)] == EmbeddedData.ReadInt32(3880))
									{
										result /= EmbeddedData.ReadDouble(3884);
									}
									else
									{
										if (input[EmbeddedData.ReadInt32(3892)] == EmbeddedData.ReadInt32(3896))
										{
											result = NumberParser.FeetToMeters(result / EmbeddedData.ReadDouble(3900));
										}
										else
										{
											// If no code matches at all, result keeps the signed,
											// unscaled value from NumberParser.
											if (input[EmbeddedData.ReadInt32(3908)] == EmbeddedData.ReadInt32(3912))
											{
												result /= EmbeddedData.ReadDouble(3916);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Applies the same width check, sign, padding strip and parse as ParseLength, but with its
		/// own embedded widths and no unit character. The value is always divided by an embedded
		/// scale and passed through GradiansToRadians.
		/// </summary>
		public static double ParseShortLength(string input)
		{
			double result = EmbeddedData.ReadDouble(3924);
			if (input.Length == EmbeddedData.ReadInt32(3932) || input.Length == EmbeddedData.ReadInt32(3936))
			{
				int length = EmbeddedData.ReadInt32(3940);
				if (input.Length == EmbeddedData.ReadInt32(3944))
				{
					length = EmbeddedData.ReadInt32(3948);
				}
				int sign = EmbeddedData.ReadInt32(3952);
				if (input[EmbeddedData.ReadInt32(3956)] == EmbeddedData.ReadInt32(3960))
				{
					sign = EmbeddedData.ReadInt32(3964);
				}
				string text = input.Substring(EmbeddedData.ReadInt32(3968), length);
				for (int i = EmbeddedData.ReadInt32(3972); i < text.Length; i += EmbeddedData.ReadInt32(3980))
				{
					if (text[i] != EmbeddedData.ReadInt32(3976))
					{
						text = text.Substring(i);
						break;
					}
				}
				result = NumberParser.ParseNumber(text) * sign;
				result = AngleConversions.GradiansToRadians(result / EmbeddedData.ReadDouble(3984));
			}
			return result;
		}
	}
}
