/*
 * Provides a fixed chain of single-character replacements, a decoder that turns marker-prefixed
 * digit runs into characters, and a holder of culture number and date formats with editable
 * patterns. NormalizeAndEncode runs the replacement chain before handing the text to Encoder.
 * CultureFormats builds its format objects once in the constructor, and its four combined-pattern
 * properties read whatever patterns are current.
 */
using System;
using System.Text;

namespace Configuration
{
    public static class StringTransforms
    {
        /// <summary>
        /// Applies thirteen Replace calls in sequence, each on the previous result, so a character
        /// produced by an earlier replacement can be rewritten by a later one; reordering them can
        /// change the output.
        /// </summary>
        public static string NormalizeCharacters(string text)
        {
            text = text.Replace((char)ConstantLookup.Get(608), (char)ConstantLookup.Get(612));
            text = text.Replace((char)ConstantLookup.Get(616), (char)ConstantLookup.Get(620));
            text = text.Replace((char)ConstantLookup.Get(624), (char)ConstantLookup.Get(628));
            text = text.Replace((char)ConstantLookup.Get(632), (char)ConstantLookup.Get(636));
            text = text.Replace((char)ConstantLookup.Get(640), (char)ConstantLookup.Get(644));
            text = text.Replace((char)ConstantLookup.Get(648), (char)ConstantLookup.Get(652));
            text = text.Replace((char)ConstantLookup.Get(656), (char)ConstantLookup.Get(660));
            text = text.Replace((char)ConstantLookup.Get(664), (char)ConstantLookup.Get(668));
            text = text.Replace((char)ConstantLookup.Get(672), (char)ConstantLookup.Get(676));
            text = text.Replace((char)ConstantLookup.Get(680), (char)ConstantLookup.Get(684));
            text = text.Replace((char)ConstantLookup.Get(688), (char)ConstantLookup.Get(692));
            text = text.Replace((char)ConstantLookup.Get(696), (char)ConstantLookup.Get(700));
            text = text.Replace((char)ConstantLookup.Get(704), (char)ConstantLookup.Get(708));
            return text;
        }

        public static string NormalizeAndEncode(string text)
        {
            text = NormalizeCharacters(text);
            return Encoder.Encode(text);
        }

        public static string DecodeHexEscapes(string text)
        {
            // Upper-cases the whole text, not only the escapes, so the result is upper-case
            // throughout.
            text = text.ToUpper();
            text = text.Replace((char)ConstantLookup.Get(712), (char)ConstantLookup.Get(716));
            text = text.Replace((char)ConstantLookup.Get(720), (char)ConstantLookup.Get(724));

            // The loop rescans from the start after each splice, so a decoded character that forms
            // a new marker is decoded again.
            int index = text.IndexOf(StringConstants.Get(101));

            while (index >= (int)ConstantLookup.Get(748))
            {
                // Reads a fixed-length run at a fixed offset after the marker and parses it in the
                // radix from the lookup; a run that is too short or holds invalid digits makes
                // Substring or Convert.ToInt32 throw.
                int code = System.Convert.ToInt32(text.Substring(index + (int)ConstantLookup.Get(728), (int)ConstantLookup.Get(732)), (int)ConstantLookup.Get(736));
                // Rebuilds the text as the part before the marker, the decoded character, and the
                // rest after the escape.
                text = text.Substring((int)ConstantLookup.Get(740), index) + ((char)code).ToString() + text.Substring(index + (int)ConstantLookup.Get(744));
                index = text.IndexOf(StringConstants.Get(101));
            }
            return text;
        }
    }

    public class CultureFormats
    {
        public System.Globalization.NumberFormatInfo NumberFormat;
        public System.Globalization.DateTimeFormatInfo DateFormat;

        public CultureFormats()
        {
            // A culture built with new is writable, which the property assignments below rely on;
            // a read-only culture's format objects would throw on assignment.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(StringConstants.Get(108), ConstantLookup.Get(752) != 0);

            // The fields share the culture's format objects, so later pattern changes alter those
            // same instances.
            NumberFormat = culture.NumberFormat;
            NumberFormat.NumberGroupSeparator = "";  // No thousands comma.
            NumberFormat.NumberDecimalSeparator = StringConstants.Get(119);

            DateFormat = culture.DateTimeFormat;
            DateFormat.ShortTimePattern = StringConstants.Get(122);
            DateFormat.LongTimePattern = StringConstants.Get(133);
            DateFormat.ShortDatePattern = StringConstants.Get(150);
            DateFormat.LongDatePattern = StringConstants.Get(167);
        }

        /// <summary>
        /// Sets both time patterns together; the combined properties pick up the change on their
        /// next read.
        /// </summary>
        public void SetTimePatterns(string shortPattern, string longPattern)
        {
            DateFormat.ShortTimePattern = shortPattern;
            DateFormat.LongTimePattern = longPattern;
        }

        public void SetDatePatterns(string shortPattern, string longPattern)
        {
            DateFormat.ShortDatePattern = shortPattern;
            DateFormat.LongDatePattern = longPattern;
        }

        public string ShortDateShortTime
        {
            get
            {
                // Joins the date and time patterns with a fixed separator string; the three
                // properties below build their patterns the same way.
                return DateFormat.ShortDatePattern + StringConstants.Get(56) + DateFormat.ShortTimePattern;
            }
        }

        public string ShortDateLongTime
        {
            get
            {
                return DateFormat.ShortDatePattern + StringConstants.Get(56) + DateFormat.LongTimePattern;
            }
        }

        public string LongDateShortTime
        {
            get
            {
                return DateFormat.LongDatePattern + StringConstants.Get(56) + DateFormat.ShortTimePattern;
            }
        }

        public string LongDateLongTime
        {
            get
            {
                return DateFormat.LongDatePattern + StringConstants.Get(56) + DateFormat.LongTimePattern;
            }
        }
    }
}
