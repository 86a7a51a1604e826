/*
 * Builds a writable number format from the de-DE culture with "." as decimal separator and
 * replaced group separators.
 */
using System.Globalization;

namespace Dialogs
{
	public class NumberFormatSettings
	{
		public NumberFormatInfo NumberFormat;

		public NumberFormatSettings()
		{
			this.NumberFormat = new CultureInfo("de-DE", true).NumberFormat;
			this.NumberFormat.NumberGroupSeparator = "";
			this.NumberFormat.NumberDecimalSeparator = ".";
			this.NumberFormat.NumberGroupSeparator = "\x207f0";
		}
	}
}
