/*
 * Converts decimals to fraction text and parses fraction or mixed-number text back into numbers.
 * ToFractionString optionally snaps a value to a multiple of an increment through
 * RoundToIncrement, writes the fractional digits over a power of a looked-up base, and reduces
 * them with GreatestCommonDivisor. RoundToIncrement calls ToFractionString on the increment itself
 * and reads a denominator out of the resulting text. NormalizeFractionText rewrites a caller's
 * string in place by splitting it into whole and scaled fractional parts and formatting the
 * fraction through ToFractionString. The two parse methods return a flag kept in a local named
 * failed and write the number through an out parameter; every sentinel, separator and index they
 * use comes from ConstantLookup or StringConstants.
 */
using System;
using System.Linq;
using System.Text;

namespace Configuration
{
    public static class FractionFormatter
    {
        /// <summary>
        /// Rounds unless skipRounding is set. If rounding to a looked-up number of places leaves
        /// the value unchanged, the decimal's own text is returned. Otherwise the value is split
        /// into a truncated whole part and a fraction, and the fraction's digits are written as a
        /// numerator over a power of the base.
        /// </summary>
        public static string ToFractionString(decimal value, bool skipRounding = false, decimal precision = 0.0625M) // Must return string not decimal
        {
            decimal rounded = value;
            if (!skipRounding)
            {
                rounded = RoundToIncrement(value, precision);
            }

            // Uses plain ToString when the value needs no fraction form, so no numerator or
            // denominator is built.
            if (rounded == Math.Round(rounded, ConstantLookup.GetInt32(56)))
            {
                return rounded.ToString();
            }
            decimal whole = Math.Truncate(rounded);
            decimal fraction = rounded - whole;
            uint denominator = (uint)ConstantLookup.GetInt32(60);
            uint numerator = (uint)ConstantLookup.GetInt32(64);

            if (fraction > 0)
            {
                // Removes a span at a looked-up position and length from the fraction's text. What
                // remains is parsed as the numerator, and its length sets the exponent of the
                // denominator.
                string digits = fraction.ToString().Remove(ConstantLookup.GetInt32(68), ConstantLookup.GetInt32(72));
                // Digits past what the denominator can hold are dropped.
                while (digits.Length > 1 && Math.Pow(ConstantLookup.GetDouble(76), digits.Length) > uint.MaxValue)
                {
                    // Drops trailing digits one at a time until base to the power of the digit
                    // count fits in a uint, so the cast on the next lines cannot overflow.
                    digits = digits.Substring(0, digits.Length - 1);
                }
                uint digitCount = (uint)digits.Length;
                denominator = (uint)Math.Pow(ConstantLookup.GetDouble(76), digitCount);
                bool parsed = uint.TryParse(digits, out numerator);
                // Reduces the fraction by the common divisor, for example 25 over 100 shares 25
                // and becomes 1 over 4.
                uint divisor = GreatestCommonDivisor(numerator, denominator);
                denominator /= divisor;
                numerator /= divisor;
            }

            StringBuilder builder = new StringBuilder();
            if (whole > 0)
            {
                builder.Append(whole);
            }

            if (fraction > 0)
            {
                // A separator goes between the whole part and the fraction only when the builder
                // already holds more than a looked-up number of characters.
                if (builder.Length > ConstantLookup.GetInt32(84))
                {
                    builder.Append(StringConstants.GetString(56));
                }
                builder.Append(numerator);
                builder.Append(StringConstants.GetString(59));
                builder.Append(denominator);
            }

            return builder.ToString();
        }

        /// <summary>
        /// The text must not be null, because Contains is called on it directly. The separator used
        /// to split the text depends on whether a looked-up character is present. The resulting
        /// piece count decides whether both a whole piece and a fraction piece are taken or only
        /// the fraction piece.
        /// </summary>
        public static bool TryParseFraction(string text, out double value)
        {
            string[] parts;
            string wholeText = StringConstants.GetString(62);
            string fractionText = "";
            bool failed = ConstantLookup.GetInt32(88) != 0;
            decimal result = 0.0M;
            value = ConstantLookup.GetDouble(92);

            if (!text.Contains((char)ConstantLookup.GetInt32(100)))
            {
                parts = text.Split((char)ConstantLookup.GetInt32(112));
            }
            else
            {
                parts = text.Split((char)ConstantLookup.GetInt32(124));
            }

            int count = parts.Count();
            if (count == ConstantLookup.GetInt32(128))
            {
                wholeText = parts[ConstantLookup.GetInt32(132)];
                fractionText = parts[ConstantLookup.GetInt32(136)];
            }
            else if (count == ConstantLookup.GetInt32(140))
            {
                fractionText = parts[ConstantLookup.GetInt32(144)];
            }

            // If the fraction piece splits into the expected count, numerator over denominator is
            // added to the whole text. Otherwise the two texts are concatenated and converted as
            // one number.
            string[] fractionParts = fractionText.Split((char)ConstantLookup.GetInt32(156));
            if (fractionParts.Count() == ConstantLookup.GetInt32(160))
            {
                try
                {
                    decimal numerator = Convert.ToDecimal(fractionParts[ConstantLookup.GetInt32(164)]);
                    decimal denominator = Convert.ToDecimal(fractionParts[ConstantLookup.GetInt32(168)]);
                    // A zero denominator throws DivideByZeroException in decimal arithmetic, and
                    // the catch below handles it together with format errors.
                    result = numerator / denominator;
                    result = Convert.ToDecimal(wholeText) + result;
                    value = Convert.ToDouble(result);
                }
                catch (Exception)
                {
                    failed = ConstantLookup.GetInt32(172) != 0;
                }
            }
            else
            {
                try
                {
                    // Reached when the fraction piece has no usable split; whole and fraction text
                    // are joined and parsed as a single decimal.
                    result = Convert.ToDecimal(wholeText + fractionText);
                    value = Convert.ToDouble(result);
                }
                catch (Exception)
                {
                    failed = ConstantLookup.GetInt32(176) != 0;
                }
            }

            return failed;
        }

        /// <summary>
        /// Uses subtraction-based Euclid, for example 6 and 16 go to (6,10), (6,4), (2,4), (2,2),
        /// giving 2. The zero cases are handled first because subtracting zero would never make a
        /// and b equal, so the loop would not end.
        /// </summary>
        private static uint GreatestCommonDivisor(uint first, uint second)
        {
            if (first == 0 && second == 0)
            {
                return (uint)ConstantLookup.GetInt32(180);
            }

            if (first == 0 && second != 0)
            {
                return second;
            }

            if (first != 0 && second == 0)
            {
                return first;
            }

            uint a = first;
            uint b = second;
            while (a != b)
            {
                if (a > b)
                {
                    a -= b;
                }
                else
                {
                    b -= a;
                }
            }
            return a;
        }

        /// <summary>
        /// Null or empty input returns early, and text is replaced only when defaultToZero is set.
        /// Text that does not convert is treated as 0 rather than rejected.
        /// </summary>
        public static bool NormalizeFractionText(ref string text, bool defaultToZero = true)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (defaultToZero)
                {
                    text = StringConstants.GetString(65);
                }
                return ConstantLookup.GetInt32(184) != 0;
            }

            decimal number;
            try
            {
                number = Convert.ToDecimal(text);
            }
            catch
            {
                number = 0;
            }

            var whole = Math.Abs(Math.Truncate(number));
            var fraction = Math.Abs(number) - whole;
            // The fraction is multiplied by a looked-up factor and rounded to looked-up places
            // before formatting, so it can reach 1 or more. That is why prefix checks fraction >=
            // 1.
            fraction = Math.Round(fraction * new decimal(ConstantLookup.GetInt32(188)), ConstantLookup.GetInt32(192));
            whole = Math.Sign(number) * whole;

            string wholeText;
            if (number >= 0)
            {
                // When the whole part is zero its sign is lost, since Math.Sign times 0 is 0. A
                // separate looked-up string is therefore used for negative numbers in that case.
                wholeText = whole == 0 ? StringConstants.GetString(65) : (whole + StringConstants.GetString(70));
            }
            else
            {
                wholeText = whole == 0 ? StringConstants.GetString(73) : (whole + StringConstants.GetString(70));
            }

            string prefix = fraction >= 1 ? "" : StringConstants.GetString(80);
            // ToFractionString receives the absolute fraction, with a rounding flag and a
            // precision whose low, mid, high, sign and scale parts all come from lookups.
            string fractionText = fraction == 0 ? "" : prefix + ToFractionString(fraction, ConstantLookup.GetInt32(196) != 0, new decimal(ConstantLookup.GetInt32(200), ConstantLookup.GetInt32(204), ConstantLookup.GetInt32(208), ConstantLookup.GetInt32(212) != 0, (byte)ConstantLookup.GetInt32(216))) + StringConstants.GetString(85);
            // Formatting and trimming can leave an empty string, which is handled the same way as
            // empty input at entry.
            text = string.Format(StringConstants.GetString(88), wholeText, fractionText).Trim();

            if (string.IsNullOrEmpty(text))
            {
                if (defaultToZero)
                {
                    text = StringConstants.GetString(65);
                }
                return ConstantLookup.GetInt32(220) != 0;
            }
            return ConstantLookup.GetInt32(224) != 0;
        }

        /// <summary>
        /// Reads a denominator from the increment's fraction text, scales the value by it, rounds
        /// to a whole number and scales back. With denominator 16, 2.53 becomes 40.48, rounds to 40
        /// and returns 2.5. Math.Round on decimal rounds midpoints to even. If the split count does
        /// not match, the value is returned unrounded.
        /// </summary>
        private static decimal RoundToIncrement(decimal value, decimal increment)
        {
            string incrementText = ToFractionString(increment, ConstantLookup.GetInt32(228) != 0, new decimal(ConstantLookup.GetInt32(232), ConstantLookup.GetInt32(236), ConstantLookup.GetInt32(240), ConstantLookup.GetInt32(244) != 0, (byte)ConstantLookup.GetInt32(248)));
            string[] parts = incrementText.Split((char)ConstantLookup.GetInt32(260));
            if (parts.Count() == ConstantLookup.GetInt32(264))
            {
                int denominator = Convert.ToInt32(parts[ConstantLookup.GetInt32(268)]);
                decimal scaled = Math.Round(value * denominator);
                return scaled / denominator;
            }
            else
            {
                return value;
            }
        }

        public static bool TryParseMixedNumber(string text, out double result)
        {
            result = ConstantLookup.GetDouble(272);
            bool failed = ConstantLookup.GetInt32(280) != 0;
            double integerPart = ConstantLookup.GetDouble(284);
            double wholeValue = ConstantLookup.GetDouble(292);
            double numerator = ConstantLookup.GetDouble(300);
            double denominator = ConstantLookup.GetDouble(308);
            double sign = ConstantLookup.GetDouble(316);
            bool hasFraction = ConstantLookup.GetInt32(324) != 0;

            // Depending on where looked-up strings and characters appear, a terminator is appended
            // so that the scan below always meets an ending character for the last token.
            text = text.Trim();
            if (text.IndexOf(StringConstants.GetString(59)) >= ConstantLookup.GetInt32(328) && text.IndexOf((char)ConstantLookup.GetInt32(332)) < ConstantLookup.GetInt32(336))
            {
                text += StringConstants.GetString(85);
            }
            else if (text.IndexOf(StringConstants.GetString(70)) < ConstantLookup.GetInt32(340))
            {
                text += StringConstants.GetString(70);
            }
            else if (text.IndexOf(StringConstants.GetString(70)) > ConstantLookup.GetInt32(344))
            {
                if (text.IndexOf(StringConstants.GetString(70)) != (text.Length - ConstantLookup.GetInt32(348)))
                {
                    text += StringConstants.GetString(85);
                }
            }

            string cleaned = "";
            for (int k = ConstantLookup.GetInt32(352); k < text.Length; k += ConstantLookup.GetInt32(368))
            {
                if (text[k] == ConstantLookup.GetInt32(356) || text[k] == ConstantLookup.GetInt32(360))
                {
                    // Before one of two looked-up characters is appended, the text collected so
                    // far is trimmed with TrimEnd over a char array of looked-up length. An empty
                    // array makes TrimEnd strip trailing white space.
                    cleaned = cleaned.TrimEnd(new char[ConstantLookup.GetInt32(364)]) + text[k].ToString();
                }
                else
                {
                    cleaned += text[k].ToString();
                }
            }

            text = cleaned;
            char[] chars = text.ToCharArray();
            string token = "";

            try
            {
                // A character-by-character state machine collects digits into token. Each
                // looked-up delimiter commits token to the denominator, numerator, whole value or
                // integer part, or sets the sign when it is the first character. One delimiter
                // stops the scan.
                for (int i = ConstantLookup.GetInt32(372); i < text.Length; i += ConstantLookup.GetInt32(424))
                {
                    if (chars[i] == ConstantLookup.GetInt32(376))
                    {
                        if (hasFraction)
                        {
                            denominator = Convert.ToDouble(token);
                        }
                        else
                        {
                            wholeValue = Convert.ToDouble(token);
                        }
                        token = "";
                        break;
                    }
                    else if (chars[i] == ConstantLookup.GetInt32(380))
                    {
                        hasFraction = ConstantLookup.GetInt32(384) != 0;
                        numerator = Convert.ToDouble(token);
                        token = "";
                    }
                    else if (chars[i] == ConstantLookup.GetInt32(388))
                    {
                        if (token != "")
                        {
                            wholeValue = Convert.ToDouble(token);
                            token = "";
                        }
                    }
                    else if (chars[i] == ConstantLookup.GetInt32(392))
                    {
                        if (i == 0)
                        {
                            sign = ConstantLookup.GetDouble(396);
                        }
                        else if (token != "")
                        {
                            wholeValue = Convert.ToDouble(token);
                        }
                        token = "";
                    }
                    else if (chars[i] == ConstantLookup.GetInt32(404))
                    {
                        if (i == 0)
                        {
                            sign = ConstantLookup.GetDouble(408);
                        }
                        token = "";
                    }
                    else if (chars[i] == ConstantLookup.GetInt32(416))
                    {
                        if (token != "")
                        {
                            integerPart = Convert.ToDouble(token);
                        }
                        token = "";
                    }
                    else
                    {
                        // A non-numeric character sets failed, but it is still added to token and
                        // the scan continues. Converting that token may then throw, which the
                        // catch handles.
                        if (!Char.IsNumber(chars[i]))
                        {
                            failed = ConstantLookup.GetInt32(420) != 0;
                        }

                        token += chars[i].ToString();
                    }
                }

                if (hasFraction)
                {
                    // With double arithmetic, a zero denominator gives infinity or NaN instead of
                    // throwing, so this case does not reach the catch.
                    result = sign * (integerPart + ((wholeValue + (numerator / denominator)) / ConstantLookup.GetDouble(428)));
                }
                else
                {
                    result = sign * (integerPart + (wholeValue / ConstantLookup.GetDouble(436)));
                }
            }
            catch
            {
                failed = ConstantLookup.GetInt32(444) != 0;
            }

            return failed;
        }
    }
}
