/*
 * Implements a keyed stream cipher over strings. Setting Key builds a permutation state from the
 * passphrase, and TryDecryptRaw runs a swap-based keystream from a copy of that state, XORing it
 * with the text's bytes. TryDecodeToText moves Raw into the input, deciphers it and leaves the
 * result in Decoded. The encodings, loop bounds and flag values all come from ConstantPool.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace App.Localization
{
	public class TextCipher
	{
		private bool mblnUnicodeTemp;
		private bool mblnUnicode;
		private string passphrase;
		private string mstrKeyText;
		protected byte[] keyState;
		private string mstrOriginalText;
        private string enctext;

		public TextCipher()
		{
			passphrase="";
			mstrKeyText="";
			keyState=new byte[StateSize];
			mstrOriginalText= "";
            enctext = "";
			mblnUnicode= ConstantPool.GetInt32(1728)!=0;
			mblnUnicodeTemp= ConstantPool.GetInt32(1732)!=0;
		}

        /// <summary>
        /// Size of the permutation state; all indexing into keyState and ScratchPad is reduced
        /// modulo this value.
        /// </summary>
        public static long StateSize = ConstantPool.GetInt32(1736);

		public bool UnicodeEnabled
		{
			set{
                mblnUnicode=value;
            }
		}

		/// <summary>
		/// Reads mstrOriginalText rather than Raw and writes to enctext, so the input must be moved
		/// there first, as TryDecodeToText does.
		/// </summary>
		public bool TryDecryptRaw()
		{
			bool flag=ConstantPool.GetInt32(1628)!=0;

			try
			{
				long aa = ConstantPool.GetInt32(1632);
				long bb = ConstantPool.GetInt32(1636);

				Encoding Enc1;

				// With mblnUnicode set, Unicode is used for input when mblnUnicodeTemp is clear
				// and for output when it is set; otherwise a code page from the pool is used.
				if( mblnUnicode && !mblnUnicodeTemp )
				{
					Enc1 = Encoding.Unicode;
				}
				else
				{
					Enc1 = Encoding.GetEncoding(ConstantPool.GetInt32(1640));
				}

				byte[] inputBuffer = Enc1.GetBytes(mstrOriginalText);
				byte[] out2buffer=new byte[inputBuffer.Length];
				byte[] ScratchPad=new byte[StateSize];
				// Works on a copy so keyState stays unchanged and every call starts from the same
				// state, independent of earlier phrases.
				keyState.CopyTo(ScratchPad,ConstantPool.GetInt32(1644));

                Encoding Enc2;
                char[] sempo2;

				for(long loop_count=ConstantPool.GetInt32(1648);loop_count<inputBuffer.Length;loop_count+=ConstantPool.GetInt32(1656))
				{
					// Each step advances aa, adds the state byte at aa into bb, swaps the two
					// entries and XORs the input byte with the entry at their sum.
					aa = (aa + ConstantPool.GetInt32(1652)) % StateSize;

					bb = (bb + ScratchPad[aa]) % StateSize;

					byte hold = ScratchPad[aa];
					ScratchPad[aa] = ScratchPad[bb];
                    ScratchPad[bb] = hold;

					byte inByte = inputBuffer[loop_count];
					byte keyByte = ScratchPad[(ScratchPad[aa] + ScratchPad[bb]) % StateSize];
					out2buffer[loop_count]=(byte)(inByte ^ keyByte);
				}

                if(mblnUnicode && mblnUnicodeTemp)
                {
                    Enc2 =  Encoding.Unicode;
                }
                else
                {
                    Enc2 =  Encoding.GetEncoding(ConstantPool.GetInt32(1660));
                }
                
                sempo2 = new char[Enc2.GetCharCount(out2buffer,ConstantPool.GetInt32(1664),out2buffer.Length)];

                Enc2.GetChars(out2buffer,ConstantPool.GetInt32(1668),out2buffer.Length,sempo2,ConstantPool.GetInt32(1672));
                
                enctext=new string(sempo2);
			}
			catch(Exception)
			{
                // On any exception, enctext keeps whatever it held before.
                flag = ConstantPool.GetInt32(1676)!=0;
			}
        
			return flag;
		}

		/// <summary>
		/// Moves Raw into mstrOriginalText and clears Raw. If TryDecryptRaw returns false, Decoded
		/// keeps the raw input, and on true it gets the deciphered text. mblnUnicodeTemp is set
		/// from the pool for the call and reset afterwards.
		/// </summary>
		public bool TryDecodeToText()
		{
			bool flag=ConstantPool.GetInt32(1680)!=0;
			try
			{
				mblnUnicodeTemp = ConstantPool.GetInt32(1684)!=0;
				mstrOriginalText = enctext;
				enctext = "";
				if((flag=TryDecryptRaw()))
				{
					mstrOriginalText = enctext;
				}
				mblnUnicodeTemp = ConstantPool.GetInt32(1688)!=0;
			}
			catch
			{
				flag = ConstantPool.GetInt32(1692)!=0;
			}
			return flag;
		}

		public string Key
		{
			get
			{
				return passphrase;
			}
			set
			{
				// Re-keys only when the value changes, so assigning the same passphrase again
				// keeps the current state.
				if (passphrase != value)
				{
					passphrase=value;

					long idx = ConstantPool.GetInt32(1696);

					Encoding Enc1 = Encoding.ASCII;
					Encoding Enc2 = Encoding.Unicode;

					// Characters outside ASCII become '?' in this conversion.
					byte[] outptr = Encoding.Convert(Enc2,Enc1,Enc2.GetBytes(passphrase));

					char[] sempo2 = new char[Enc1.GetCharCount(outptr,ConstantPool.GetInt32(1700),outptr.Length)];
					Enc1.GetChars(outptr,ConstantPool.GetInt32(1704),outptr.Length,sempo2,ConstantPool.GetInt32(1708));

					mstrKeyText=new string(sempo2);

					long current_count = passphrase.Length;

					for(long currLoop = ConstantPool.GetInt32(1712);currLoop<StateSize;currLoop+=ConstantPool.GetInt32(1716))
					{
						keyState[currLoop]=(byte)currLoop;
					}
					// Shuffles the identity permutation by adding each state byte and the
					// passphrase character at loop_count % length, then swapping.
					for(long loop_count = ConstantPool.GetInt32(1720);loop_count<StateSize;loop_count+=ConstantPool.GetInt32(1724))
					{
						idx=(idx+keyState[loop_count] + sempo2[loop_count%current_count]) % StateSize;
						byte hold = keyState[loop_count];
						keyState[loop_count]=keyState[idx];
						keyState[idx]=hold;
					}
				}
			}
		}

		public string Decoded
		{
			get
			{
				return mstrOriginalText;
			}
			set
			{
				if (mstrOriginalText != value)
				{
					mstrOriginalText = value;
				}
			}
		}

		public string Raw
		{
			get
			{
				return enctext;
			}
			set
			{
				if (enctext != value)
				{
					enctext = value;
				}
			}
		}
	}
}
