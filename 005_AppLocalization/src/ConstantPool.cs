/*
 * Loads one embedded manifest resource in the static constructor and decodes it with
 * StreamDecoder.Decode into the shared Blob array. The static getters then read values from Blob
 * at byte offsets that callers pass in. The numeric getters read fixed-width values with
 * BitConverter in the machine's byte order. CopyBlock first reads a variable-length size prefix
 * and then copies the raw bytes that follow it.
 */
using System;

namespace App.Localization
{
    internal class ConstantPool
    {
        internal static readonly byte[] Blob;
        internal readonly int instanceId;

        static ConstantPool()
        {
            if(Blob==null)
            {
                string X = "TFNFTGFuZ3VhZ2VNYW5hZ2VyJQ==";
                byte[] B = System.Convert.FromBase64String(X);
                X = System.Text.Encoding.UTF8.GetString(B,0,B.Length);

                System.IO.Stream iStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(X);

                Blob = StreamDecoder.Decode(97L,iStream);
            }
        }

        public ConstantPool()
        {
        }

		internal static int GetInt32(int i_bufpos)
		{
			return BitConverter.ToInt32(Blob,i_bufpos);
		}

		internal static long GetInt64(int i_bufpos)
		{
			return BitConverter.ToInt64(Blob,i_bufpos);
		}

		internal static float GetSingle(int i_bufpos)
		{
			return BitConverter.ToSingle(Blob,i_bufpos);
		}

		internal static double GetDouble(int i_bufpos)
		{
			return BitConverter.ToDouble(Blob,i_bufpos);
		}

		internal static void CopyBlock(Array o_bytes, int i_bufpos)
		{
			int string_length = 0;

			// decode the length prefix (7, 14 or 30 bits)
			if((Blob[i_bufpos]&0x80) == 0)
			{
				// sevenbits
				string_length = Blob[i_bufpos];
				i_bufpos++;
			}
			else if((Blob[i_bufpos]&0x40) == 0)
			{
				// fourteenbits
				string_length = (Blob[i_bufpos]&0x7f)<<8;
				string_length |= Blob[i_bufpos+1];
				i_bufpos+=2;
			}
			else
			{
				// thirtybits
				string_length = (Blob[i_bufpos]&0x3f)<<24;
				string_length |= Blob[i_bufpos+1]<<16;
				string_length |= Blob[i_bufpos+2]<<8;
				string_length |= Blob[i_bufpos+3];
				i_bufpos+=4;
			}

			// minimum length of the block
			if(string_length<1)
				return;

			// Copies string_length bytes into o_bytes starting at index 0, so o_bytes must be a
			// primitive array that holds at least that many bytes, or BlockCopy throws.
			System.Buffer.BlockCopy(Blob,i_bufpos,o_bytes,0,string_length);
		}
	}
}
