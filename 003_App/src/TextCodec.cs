/*
 * Converts between strings and ASCII bytes, and holds a delimiter string read from the string
 * table.
 */
using System;
using System.Text;



namespace App {
	internal class TextCodec
	{
		public static string Delimiter = StringTable.ReadString(725);

		/// <summary>
		/// Static initializers run in textual order, so Delimiter is already set when this is
		/// built.
		/// </summary>
		public static string DoubleDelimiter = Delimiter + Delimiter;








		/* Byte array to string conversion */
		internal static string BytesToAscii(byte[] data){

			// GetString needs the start index read here plus data.Length to fit within data.
			return Encoding.ASCII.GetString(data, DataBlobReader.ReadInt32(1061), data.Length);
		}
		internal static string BytesToAscii(byte[] data, int count){

			return Encoding.ASCII.GetString(data, DataBlobReader.ReadInt32(1065), count);
		}

		/* String to byte array conversion */
		internal static byte[] AsciiToBytes(string text){

			return Encoding.ASCII.GetBytes(text);
		}

	}



}
