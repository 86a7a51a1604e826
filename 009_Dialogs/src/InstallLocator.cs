/*
 * Finds a folder through three independent lookups. Each lookup is exposed as a lazily cached path
 * property with a matching Has flag: a base64 line in a roaming AppData config file, an
 * InstallPath registry value, and a path scraped from a settings file found under Documents or
 * beside the local AppData folder. Each lookup yields "" unless the folder it finds exists.
 * Because "" also marks an uncomputed cache, a failed lookup runs again on every access.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace Dialogs
{
    public class InstallLocator
    {
        private string _PfadPEMMotionRoot;
        private string _PfadMovieMotions;
        private string _PfadPictureMotions;

        public InstallLocator()
        {
            this._PfadPEMMotionRoot = "";
            this._PfadMovieMotions = "";
            this._PfadPictureMotions = "";
        }

		/// <summary>
		/// The config needs at least six lines. The sixth line (index 5) is base64-decoded as ASCII
		/// text and kept only if it names an existing directory.
		/// </summary>
		private string PEMDataRoot()
		{
			string myReturn = "";
			string Konfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Creston VTPro-e.config");

			if (File.Exists(Konfig))
			{
				string[] _ConfigFile = File.ReadAllLines(Konfig);
				if (_ConfigFile.Length >= 6)
				{
					byte[] _Bytes = Convert.FromBase64String(_ConfigFile[5]);
					myReturn = System.Text.Encoding.ASCII.GetString(_Bytes);
					if (!Directory.Exists(myReturn))
					{
						myReturn = "";
					}
				}
			}
			
			return myReturn;
		}

		public string PrimaryPath
		{
			get
			{
				if (this._PfadPEMMotionRoot == "")
				{
					this._PfadPEMMotionRoot = this.PEMDataRoot();
				}
				return this._PfadPEMMotionRoot;
			}
		}
		public bool HasPrimaryPath
		{
			get
			{
				return this.PrimaryPath != "";
			}
		}

		private string PEMDataRootRegistry()
        {
			// The third argument is returned when the value is absent. A missing key gives null,
			// which Directory.Exists treats as nonexistent, so both cases end as "".
			string myReturn = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Sony\PlayMemories Home", "InstallPath", "");
			if (Directory.Exists(myReturn))
			{
				return myReturn;
			}
			else
            {
				return "";
			}
		}

		public string RegistryPath
		{
			get
			{
				if (this._PfadMovieMotions == "")
				{
					this._PfadMovieMotions = this.PEMDataRootRegistry();
				}
				return this._PfadMovieMotions;
			}
		}
		public bool HasRegistryPath
		{
			get
			{
				return this.RegistryPath != "";
			}
		}

		private string SonyPictureMotions()
		{
			string _MyDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			string myReturn = "";

			try
			{
				if (File.Exists(Path.Combine(_MyDocuments, "Sony Corporation", "PMHome", "Sony_Corporation_SettingFile.xml")))
				{
					myReturn = this.ReadPathFromSettingFile(Path.Combine(_MyDocuments, "Sony Corporation", "PMHome", "Sony_Corporation_SettingFile.xml"));
				}
				else if (File.Exists(Path.Combine(_MyDocuments, "Sony", "PMHome", "Sony_Corporation_SettingFile.xml")))
				{
					myReturn = this.ReadPathFromSettingFile(Path.Combine(_MyDocuments, "Sony", "PMHome", "Sony_Corporation_SettingFile.xml"));
				}
				else
				{
					string[] _Teile = new string[1];
					_Teile[0] = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					_MyDocuments = Path.Combine(_Teile);
					_MyDocuments = Path.Combine(Path.GetDirectoryName(_MyDocuments), "ClearMiddleOut_ZROI_Window_magicplace.config");
					if (File.Exists(_MyDocuments))
					{
						myReturn = this.ReadPathFromSettingFile(_MyDocuments);
					}
				}
			}
			catch (Exception ex)
			{
				myReturn = "";
				System.Console.WriteLine("Fehler : " + ex.Message);
			}

			return myReturn;
		}

		private string ReadPathFromSettingFile(string _Quelle)
		{
			string myReturn = "";

			try
			{
				// The copy lands in the current working directory, overwriting any earlier copy,
				// and is then read as ASCII.
				File.Copy(_Quelle, "Sony_Corporation_SettingFile.txt", true);
				string _Inhalt = File.ReadAllText("Sony_Corporation_SettingFile.txt", System.Text.Encoding.ASCII);
				// Takes the text from the first C:\ up to the next '<' (0x3c), so
				// "<Root>C:\Media\Clips</Root>" yields C:\Media\Clips. A missing marker makes
				// Substring throw, and the catch turns that into "".
				string _temp = _Inhalt.Substring(_Inhalt.IndexOf(@"C:\"));
				myReturn = _temp.Substring(0, _temp.IndexOf(char.ConvertFromUtf32(0x003c)));
				if (!Directory.Exists(myReturn))
				{
					myReturn = "";
				}
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Fehler : " + ex.Message);
			}

			return myReturn;
		}

		public string FallbackPath
		{
			get
			{
				if (this._PfadPictureMotions == "")
				{
					this._PfadPictureMotions = this.SonyPictureMotions();
				}
				return this._PfadPictureMotions;
			}
		}
		public bool HasFallbackPath
		{
			get
			{
				return this.FallbackPath != "";
			}
		}
	}
}
