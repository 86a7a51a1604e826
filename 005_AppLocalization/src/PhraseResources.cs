/*
 * Reads groups of phrase strings from an embedded resource and deciphers them, with StringPool and
 * ConstantPool supplying strings and integers from decoded blobs. When the resource exists, the
 * ResourceTable constructor reads an index of Offset/Length entries and then keys a TextCipher
 * with a pooled string. GetStrings seeks to one group's offset, reads its length-prefixed strings
 * and passes each one through the cipher. The stream and reader stay open between calls so that
 * GetStrings can seek, and Close releases them. StreamDecoder turns a resource stream with a short
 * header into plain bytes, optionally DES-decrypting and Deflate-inflating it.
 */
using System;
using System.IO;
using System.Reflection;


namespace App.Localization
{
	public class ResourceTable
	{
		//Private Variables
		
		private Stream mvarObjFSO;
		/// <summary>
		/// Reader over mvarObjFSO; it stays open after the index is read because GetStrings reads
		/// phrase text through it.
		/// </summary>
		private BinaryReader mvarObjDatFile;
		/// <summary>
		/// Filled by ReadDataFile; it stays null when the resource is missing or the header check
		/// fails, and GetStrings reads its Length, so it needs this filled.
		/// </summary>
		private ResourceEntry[] mvarPhrases;

		private TextCipher mvarObjCrypt;

		//Public Functions
		
		public ResourceTable(Assembly fParentAssembly,string fDatFilePath){
			//When the class is instantiated, the phrases file is
			//opened and the phrase data is read into memory. 
			
            if(fParentAssembly.GetManifestResourceStream(fDatFilePath)!=null)
            {
                // The resource is Embedded.
                ReadDataFile(fParentAssembly,fDatFilePath);
            }
            else
            {
                if(mvarPhrases!=null)
                {
                    mvarPhrases=new ResourceEntry[ConstantPool.GetInt32(1624)];		
                }
            }

			// Keyed once here; each phrase read later starts from this same key state.
			mvarObjCrypt = new TextCipher();
			mvarObjCrypt.Key = mstrPassword;
			
		}
		
        #region Password Declaration
		/// <summary>
		/// Read from StringPool on first use of ResourceTable, which first loads and decodes
		/// StringPool's blob.
		/// </summary>
		private static string mstrPassword = StringPool.GetString(1835);
		#endregion

		/// <summary>
		/// Closes the reader before the stream and nulls both, so a second Close does nothing;
		/// after Close, GetStrings has no stream to read from.
		/// </summary>
		public void Close(){
			if(mvarObjDatFile!=null){
				mvarObjDatFile.Close();
				mvarObjDatFile = null;
			}

			if(mvarObjFSO!=null){
				mvarObjFSO.Close();
				mvarObjFSO.Dispose();
				mvarObjFSO=null;
			}
		}

		/// <summary>
		/// Opens its own stream on the resource, separate from the one the constructor tested. It
		/// checks a leading marker string, skips two chars, then reads a count and Offset/Length
		/// Int32 pairs into mvarPhrases; the loop start and step come from ConstantPool.
		/// </summary>
		private void ReadDataFile(Assembly fParentAssembly,string fDatFilePath)
		{
			mvarObjFSO          = fParentAssembly.GetManifestResourceStream(fDatFilePath);
			if(mvarObjFSO!=null)
			{
				mvarObjDatFile	= new BinaryReader(mvarObjFSO);
				
				// BinaryReader.ReadString expects a 7-bit encoded length followed by UTF-8 bytes;
				// on a mismatch nothing more is read.
				if (mvarObjDatFile.ReadString()==StringPool.GetString(1780))
				{
					Char Y;
					Char Dummy;

					Y=mvarObjDatFile.ReadChar();
					Dummy=mvarObjDatFile.ReadChar();

					int iCount = mvarObjDatFile.ReadInt32();

					// A negative iCount makes this allocation throw.
					mvarPhrases = new ResourceEntry[iCount];

					for (int currLoop = ConstantPool.GetInt32(1596);currLoop<iCount;currLoop+=ConstantPool.GetInt32(1600))
					{
						mvarPhrases[currLoop].Offset = mvarObjDatFile.ReadInt32();
						mvarPhrases[currLoop].Length = mvarObjDatFile.ReadInt32();
					}
				}
			}
		}

		/// <summary>
		/// An out-of-range GroupID returns a new array sized from ConstantPool instead of throwing.
		/// Otherwise the method reads that group's Length strings in order and deciphers each one
		/// in place.
		/// </summary>
		public string[] GetStrings(int GroupID)
		{
			if(GroupID < ConstantPool.GetInt32(1604) || GroupID >= mvarPhrases.Length){
				return new string[ConstantPool.GetInt32(1620)];
			}
			else
			{
				string[] Phrases=new String[mvarPhrases[GroupID].Length];
			
				// The reader shares this stream, so the next ReadString starts at the new
				// position; the seek origin also comes from ConstantPool.
				long currPos = mvarObjFSO.Seek((long)mvarPhrases[GroupID].Offset,(SeekOrigin)ConstantPool.GetInt32(1608));		
				for (int currLoop = ConstantPool.GetInt32(1612);currLoop<mvarPhrases[GroupID].Length;currLoop+=ConstantPool.GetInt32(1616))
				{
					// Each phrase is stored as a BinaryReader length-prefixed string; ReadPhrase
					// then replaces it with the deciphered text.
					Phrases[currLoop] = mvarObjDatFile.ReadString();
					ReadPhrase(ref Phrases[currLoop]);
				}

				return Phrases;
			}
		}

		/// <summary>
		/// Passes the string through the shared cipher via Raw and takes the result from Decoded;
		/// the flag from TryDecodeToText is not checked here.
		/// </summary>
		private void ReadPhrase(ref string instring)
		{
			mvarObjCrypt.Raw = instring;
			bool X = mvarObjCrypt.TryDecodeToText();
			
			instring = mvarObjCrypt.Decoded;
		}
	}

    /// <summary>
    /// Uses the same loading scheme as ConstantPool but a different resource name, and its entries
    /// are read as UTF-16 strings.
    /// </summary>
    internal class StringPool
	{
		internal static readonly byte[] Blob;
		
		static StringPool()
		{
			if(Blob==null)
			{
				String X = "TFNFTGFuZ3VhZ2VNYW5hZ2VyJA==";
				byte[] B = System.Convert.FromBase64String(X);
				X = System.Text.Encoding.UTF8.GetString(B,0,B.Length);

				System.IO.Stream iStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(X);

				Blob = StreamDecoder.Decode(97L,iStream);
			}
		}

		public StringPool()
		{
		}

		/// <summary>
		/// Uses the same 7/14/30-bit prefix as ConstantPool.CopyBlock, and the length counts bytes,
		/// so a prefix of 10 yields a 5-char UTF-16 string. Results are interned, so equal strings
		/// come back as one instance.
		/// </summary>
		internal static string GetString(int i_bufpos)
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

			// minimum length of the string
			if(string_length<1)
				return string.Empty;

			string s = System.Text.Encoding.Unicode.GetString(Blob,i_bufpos,string_length);
			return string.Intern(s);
		}
	}

    internal class StreamDecoder
    {
		private static readonly System.IO.MemoryStream MemoryIn = null;
		private static readonly System.IO.MemoryStream MemoryOut = null;
		private static readonly object buffer_lock;
		private static readonly int memin_capa = int.MaxValue;
		private static readonly int memout_capa = int.MinValue;

		static StreamDecoder()
		{
			MemoryIn = new System.IO.MemoryStream(0);
			MemoryOut = new System.IO.MemoryStream(0);
			buffer_lock = new object();
		}

		public StreamDecoder()
		{
		}

		/// <summary>
		/// Takes the 16 hex digits after the PublicKeyToken= marker in the full name, parses them
		/// as a 64-bit number and reverses BitConverter's bytes so that, on a little-endian
		/// machine, they follow the digit order. Returns null when the token is absent, when it
		/// starts with n or N (as in null) or when parsing throws.
		/// </summary>
		private static byte[] get_public_key(System.Reflection.Assembly asm)
		{
			try
			{
				string full_name=asm.FullName;
				int i = full_name.IndexOf("PublicKeyToken=");
				if(i<0)
					i = full_name.IndexOf("publickeytoken=");

				if(i<0)
					return null;

				i+=15;
				if(full_name[i]=='n' || full_name[i]=='N')
					return null;

				string key_s = full_name.Substring(i,16);

				long key_l = long.Parse(key_s,System.Globalization.NumberStyles.HexNumber);
				byte[] key_b = BitConverter.GetBytes(key_l);
				Array.Reverse(key_b);

				return key_b;
			}
			catch
			{}

			return null;
		}

		/// <summary>
		/// Serializes decoding because MemoryIn and MemoryOut are static buffers shared by all
		/// callers.
		/// </summary>
		internal static byte[] DecodeSynchronized(System.IO.Stream s_stream)
		{
			lock(buffer_lock)
			{
				return DecodeStream(97L, s_stream);
			}
		}

		/// <summary>
		/// Both paths call DecodeStream with 97L; if the locked call throws, the same stream is
		/// decoded again without the lock.
		/// </summary>
		internal static byte[] Decode(long i_seed, System.IO.Stream s_strea)
		{
			try{
				return DecodeSynchronized(s_strea);
			}
			catch
			{
				return DecodeStream(97L, s_strea);
			}
		}

		/// <summary>
		/// The header is three skipped bytes and an inverted flags byte. After ~, bit 0x2 selects
		/// DES and bit 0x8 selects Deflate; for example, a stored 0xF5 becomes 0xFF0A, which sets
		/// both bits.
		/// </summary>
		internal static byte[] DecodeStream(long i_seed, object o_stream)
		{
			System.IO.Stream instream = o_stream as System.IO.Stream;

			System.IO.Stream Ins = instream;

			// file header
			for(int i=1;i<4;i++)
				instream.ReadByte();

			ushort flags = (ushort)instream.ReadByte();
			flags = (ushort)~flags;

			System.IO.MemoryStream OutStream=null;

			//Modo con cifrado
			if((flags & 0x2) != 0)
			{
				// The IV is the next 8 bytes and the key is the 8 after them; a stored key of all
				// zero bytes is replaced with the assembly's public key token bytes.
				System.Security.Cryptography.DESCryptoServiceProvider DESCrypto = new System.Security.Cryptography.DESCryptoServiceProvider();

				// reads the 8 bytes of the Initialization Vector
				byte[] IVBuffer = new byte[8];
				int l1 = instream.Read(IVBuffer,0,8);
				DESCrypto.IV = IVBuffer;

				// reads the 8 bytes of the key
				byte[] KeyBuffer= new byte[8];
				int l2 = instream.Read(KeyBuffer,0,8);

				// check whether the stored bytes are all zeros
				bool all_zeros=true;
				foreach(byte b in KeyBuffer)
				{
					if(b!=0)
					{
						all_zeros=false;
						break;
					}
				}

				if(all_zeros==true)
				{
					KeyBuffer = get_public_key(System.Reflection.Assembly.GetExecutingAssembly());
				}

				DESCrypto.Key = KeyBuffer;

				if(MemoryIn==null)
				{
					if(memin_capa==int.MaxValue)
						// first seek the length of the whole stream
						MemoryIn.Capacity = (int)instream.Length;
					else
						MemoryIn.Capacity = memin_capa;
				}

				MemoryIn.Position = 0;
			
				System.Security.Cryptography.ICryptoTransform Desencrypt = DESCrypto.CreateDecryptor();

				int ByteCount;
				{
					int inputBlkSize = Desencrypt.InputBlockSize;
					int outputBlkSize = Desencrypt.OutputBlockSize;

					byte[] OutKryptBuffer = new byte[Desencrypt.OutputBlockSize];
					byte[] InKryptBuffer = new byte[Desencrypt.InputBlockSize];

					int DataCounter = (int)instream.Position;
					// Decrypts whole blocks while more than one block remains, then passes the
					// rest to TransformFinalBlock, which strips the padding. For example, 24 bytes
					// after the header give two TransformBlock calls and a final 8-byte block.
					while(DataCounter + inputBlkSize < instream.Length)
					{
						int ReadLength = instream.Read(InKryptBuffer,0,inputBlkSize);
						int SizeOut =  Desencrypt.TransformBlock(InKryptBuffer,0,inputBlkSize,OutKryptBuffer,0);

						MemoryIn.Write(OutKryptBuffer,0,SizeOut);
						DataCounter+=inputBlkSize;
					}

					ByteCount = instream.Read(InKryptBuffer,0,(int)(instream.Length-DataCounter));

					byte[] EndKryptBuffer = Desencrypt.TransformFinalBlock(InKryptBuffer,0,(int)(instream.Length-DataCounter));
					MemoryIn.Write(EndKryptBuffer,0,EndKryptBuffer.Length);

					Ins = MemoryIn;
					Ins.Position=0;
				
					#region Modo sin descomprimir
					// Without the Deflate flag, the decrypted bytes in MemoryIn are the result.
					if((flags & 0x8) == 0)
					{
						OutStream = MemoryIn;
					}
					#endregion
				}
			}
		
			#region Descomprimir
			// Ins is MemoryIn rewound after decryption, or else the original stream positioned
			// just after the header.
			if((flags & 0x8) != 0)
			{
				if(MemoryOut==null)
				{
					if(memout_capa==int.MinValue)
						MemoryOut.Capacity = (int)Ins.Length*2;
					else
						MemoryOut.Capacity = memout_capa;
				}

				MemoryOut.Position = 0;

				System.IO.Compression.DeflateStream gzi = new System.IO.Compression.DeflateStream(Ins,System.IO.Compression.CompressionMode.Decompress);                                                                                  

				int buflenght = 1000;
				byte[] desinbuf = new byte[buflenght];

				int sempo;

				// Reads in 1000-byte chunks and stops after the first read that returns fewer than
				// 1000 bytes.
				do
				{
					sempo = gzi.Read(desinbuf,0,buflenght);

					if(sempo>0)
					{
						MemoryOut.Write(desinbuf,0,sempo);
					}

				} while(sempo>=buflenght);

				OutStream = MemoryOut;
			}
			#endregion

			if(OutStream!=null)
			{
				// ToArray copies into a new array, so the returned bytes are not the static buffer
				// itself.
				return OutStream.ToArray();
			}
			
			// With neither flag set, the rest of the original stream after the header is returned
			// as it is.
			byte[] FileBuffer = new byte[Ins.Length-Ins.Position];
			int ReadLength2 = Ins.Read(FileBuffer,0,FileBuffer.Length);
		
			return FileBuffer;
		}
	}
}
