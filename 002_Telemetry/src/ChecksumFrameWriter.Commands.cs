using System;
using System.Collections.Generic;
using System.Text;
using MIRITIACore;
using MIRITIAMath;
using MIRITIATopo;

namespace Telemetry
{
	public partial class ChecksumFrameWriter : BaseLogger
	{
		public override bool BuildReportLines(List<string> lines)
		{
			lines.Clear();
			bool result = DataReader.ReadInt(6740) != 0;
			try
			{
				string reply;
				bool isValid = DataReader.ReadInt(6744) != 0;
				byte status = (byte)DataReader.ReadInt(6748);
				byte level = (byte)DataReader.ReadInt(6752);
				byte type = (byte)DataReader.ReadInt(6756);
				// The four values read just above are only starting values, because TryReadStatus
				// overwrites all of them through its out parameters before they are used.
				if (TryReadStatus(out isValid, out status, out level, out type))
				{
					lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6760)] + StringTable.GetString(65) + level.ToString() + StringTable.GetString(15746));
					lines.Add("");
				}
				// CurrentValue names the query in progress while each command waits for its reply.
				CurrentValue = StringTable.GetString(15749);
				string firstPrefix = SerialDeviceBase.SoundFiles[DataReader.ReadInt(6764)] + StringTable.GetString(65);
				string secondPrefix = SerialDeviceBase.SoundFiles[DataReader.ReadInt(6768)] + StringTable.GetString(65);
				if (Port.SendCommand(StringTable.GetString(15820) + LicenseFiles.CommandSuffix, out reply))
				{
					// Each option is matched by searching for its keyword anywhere in the one
					// reply. Both lines are always added, with a fallback text when the command
					// fails.
					if (reply.IndexOf(StringTable.GetString(15879)) >= DataReader.ReadInt(6772))
					{
						lines.Add(firstPrefix + SerialDeviceBase.SoundFiles[DataReader.ReadInt(6776)]);
					}
					else
					{
						lines.Add(firstPrefix + SerialDeviceBase.SoundFiles[DataReader.ReadInt(6780)]);
					}
					if (reply.IndexOf(StringTable.GetString(15972)) >= DataReader.ReadInt(6784))
					{
						lines.Add(secondPrefix + SerialDeviceBase.SoundFiles[DataReader.ReadInt(6788)]);
					}
					else
					{
						lines.Add(secondPrefix + SerialDeviceBase.SoundFiles[DataReader.ReadInt(6792)]);
					}
				}
				else
				{
					lines.Add(firstPrefix + StringTable.GetString(16057));
					lines.Add(secondPrefix + StringTable.GetString(16057));
				}
				CurrentValue = "";
				lines.Add("");
				if (TimeLimited)
				{
					lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6796)] + StringTable.GetString(65) + StartTime.ToString(StringTable.GetString(16060)));
					lines.Add("");
				}
				lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6800)] + StringTable.GetString(65) + GetStoredOwner());
				CurrentValue = StringTable.GetString(16081);
				if (Port.SendCommand(StringTable.GetString(16150) + LicenseFiles.CommandSuffix, out reply))
				{
					int logIndex = reply.IndexOf(StringTable.GetString(16207));
					if (logIndex >= DataReader.ReadInt(6804))
					{
						// Skips past the matched keyword by a fixed offset and keeps only the text
						// up to the terminator character, which gives the logging, mode and status
						// values.
						reply = reply.Substring(logIndex + DataReader.ReadInt(6808));
						lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6812)] + StringTable.GetString(65) + TruncateAtChar(reply));
					}
				}
				CurrentValue = StringTable.GetString(14817);
				if (Port.SendCommand(StringTable.GetString(14886) + LicenseFiles.CommandSuffix, out reply))
				{
					int modeIndex = reply.IndexOf(StringTable.GetString(14943));
					if (modeIndex >= DataReader.ReadInt(6816))
					{
						reply = reply.Substring(modeIndex + DataReader.ReadInt(6820));
						lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6824)] + StringTable.GetString(65) + TruncateAtChar(reply));
					}
				}
				CurrentValue = StringTable.GetString(16284);
				if (Port.SendCommand(StringTable.GetString(16345) + LicenseFiles.CommandSuffix, out reply))
				{
					int statusIndex = reply.IndexOf(StringTable.GetString(16394));
					if (statusIndex >= DataReader.ReadInt(6828))
					{
						reply = reply.Substring(statusIndex + DataReader.ReadInt(6832));
						lines.Add(SerialDeviceBase.SoundFiles[DataReader.ReadInt(6836)] + StringTable.GetString(65) + TruncateAtChar(reply));
					}
				}
			}
			finally
			{
				// CurrentValue is cleared in finally so that a failed serial command or a parse
				// exception does not leave a stale progress text showing after the report is
				// abandoned.
				CurrentValue = "";
			}
			return result;
		}
		
		public override void ReadIfEnabled()
		{
			base.ReadIfEnabled();
			if (IsConnected)
			{
				if (!IsBusy)
				{
					ReadNamedValue(StringTable.GetString(16463), IsFrameMode);
				}
			}
		}
		
		public override bool TryReadStatus(out bool isValid, out byte status, out byte level, out byte type)
		{
			bool result = DataReader.ReadInt(6840) != 0;
			isValid = DataReader.ReadInt(6844) != 0;
			status = (byte)DataReader.ReadInt(6848);
			level = (byte)DataReader.ReadInt(6852);
			type = (byte)DataReader.ReadInt(6856);
			if (IsConnected)
			{
				if (!IsBusy)
				{
					// With remote mode on, the status is refreshed through ReadIfEnabled. The out
					// values then keep their initial values and are not parsed from a reply.
					if (RemoteEnabled)
					{
						ReadIfEnabled();
					}
					else
					{
						CurrentValue = StringTable.GetString(16508);
						string reply;
						if (Port.SendCommand(StringTable.GetString(16463) + LicenseFiles.CommandSuffix, out reply))
						{
							int index = reply.IndexOf(StringTable.GetString(16573));
							if (index >= DataReader.ReadInt(6860))
							{
								reply = reply.Substring(index + DataReader.ReadInt(6864));
								reply = TruncateAtChar(reply);
								// The text from string 15746 is stripped before parsing, so
								// IntParser sees only the number. The parsed value is cast to
								// byte, so anything above 255 wraps.
								reply = reply.Replace(StringTable.GetString(15746), "");
								isValid = DataReader.ReadInt(6868) != 0;
								level = (byte)IntParser.Parse(reply);
								type = (byte)DataReader.ReadInt(6872);
								result = DataReader.ReadInt(6876) != 0;
							}
						}
						CurrentValue = "";
					}
				}
			}
			return result;
		}
		
		public override void ReadSecondaryStatus()
		{
			base.ReadSecondaryStatus();
			if (IsConnected)
			{
				if (!IsBusy && RemoteEnabled)
				{
					ReadNamedValue(StringTable.GetString(16604), DataReader.ReadInt(6880) != 0);
				}
			}
		}
		
		protected string TruncateAtChar(string text)
		{
			// When the character is not found, the text is returned unchanged.
			int index = text.IndexOf((char)DataReader.ReadInt(6884));
			if (index >= DataReader.ReadInt(6888))
			{
				text = text.Substring(DataReader.ReadInt(6892), index);
			}
			return text;
		}
		
		protected bool ReadNamedValue(string command, bool waitForReply)
		{
			string answer;
			return ReadNamedValueList(command, waitForReply, DataReader.ReadInt(6896) != 0, DataReader.ReadInt(6900) != 0, out answer);
		}
		
		protected bool ReadNamedValueList(string command, bool waitForReply, bool reportError, bool parseResult, out string answer)
		{
			bool result = DataReader.ReadInt(6904) != 0;
			answer = "";
			if (waitForReply)
			{
				CurrentValue = StringTable.GetString(16653) + command;
				// The loop bound and step come from DataReader, so the number of retries is set
				// there and not in this method.
				for (int attempt = DataReader.ReadInt(6908); attempt < DataReader.ReadInt(6928); attempt += DataReader.ReadInt(6924))
				{
					string reply;
					// A failed send stops the retries at once, leaving result at its initial value
					// and answer empty.
					if (!Port.SendCommand(command + LicenseFiles.CommandSuffix, out reply))
					{
						break;
					}
					string ignored;
					if (reply.IndexOf(StringTable.GetString(16653) + command + StringTable.GetString(16666)) >= DataReader.ReadInt(6912))
					{
						result = DataReader.ReadInt(6916) != 0;
						// A matched reply is parsed into answer only when parseResult is set.
						// Otherwise answer stays empty.
						if (!parseResult)
						{
							break;
						}
						ParseReply(reply, out answer, out ignored);
						break;
					}
					else
					{
						string message;
						ParseStatus(reply, out answer, out message);
						// Only one status answer keeps the loop retrying. Any other answer ends
						// the attempts, and when reportError is false it ends them without
						// touching LabelText.
						if (answer != StringTable.GetString(16673))
						{
							if (!reportError)
							{
								break;
							}
							if (message.Length > DataReader.ReadInt(6920))
							{
								LabelText = message + StringTable.GetString(14187) + answer + StringTable.GetString(14192);
							}
							else
							{
								LabelText = StringTable.GetString(4045) + answer;
							}
							break;
						}
					}
				}
				CurrentValue = "";
			}
			else
			{
				// Without waitForReply the command is sent and nothing is read back, so result is
				// a fixed value and says nothing about whether the device accepted it.
				Port.SendCommand(command + LicenseFiles.CommandSuffix);
				result = DataReader.ReadInt(6932) != 0;
			}
			return result;
		}
		
		private bool ReadNamedValueFromSection(string command, string section, bool waitForReply, bool reportError, bool parseResult, out string answer)
		{
			bool result = DataReader.ReadInt(6936) != 0;
			answer = "";
			if (waitForReply)
			{
				CurrentValue = StringTable.GetString(16653) + command;
				for (int attempt = DataReader.ReadInt(6940); attempt < DataReader.ReadInt(6964); attempt += DataReader.ReadInt(6960))
				{
					string reply;
					if (!Port.SendCommand(command + section + LicenseFiles.CommandSuffix, out reply))
					{
						break;
					}
					string ignored;
					// A reply counts as accepted when it echoes the command either with or without
					// the section text, so the device may confirm with either form.
					if (reply.IndexOf(StringTable.GetString(16653) + command + StringTable.GetString(16666)) >= DataReader.ReadInt(6944) || reply.IndexOf(StringTable.GetString(16653) + command + section + StringTable.GetString(16666)) >= DataReader.ReadInt(6948))
					{
						result = DataReader.ReadInt(6952) != 0;
						if (!parseResult)
						{
							break;
						}
						ParseReply(reply, out answer, out ignored);
						break;
					}
					else
					{
						string message;
						ParseStatus(reply, out answer, out message);
						if (answer != StringTable.GetString(16673))
						{
							if (!reportError)
							{
								break;
							}
							if (message.Length > DataReader.ReadInt(6956))
							{
								LabelText = message + StringTable.GetString(14187) + answer + StringTable.GetString(14192);
							}
							else
							{
								LabelText = StringTable.GetString(4045) + answer;
							}
							break;
						}
					}
				}
				CurrentValue = "";
			}
			else
			{
				Port.SendCommand(command + section + LicenseFiles.CommandSuffix);
				result = DataReader.ReadInt(6968) != 0;
			}
			return result;
		}
		
		protected override void WriteBytes(byte[] data, int length)
		{
			Channel(data, length);
		}
		
		public void ReceiveText(byte[] data, int length)
		{
			// The first block of incoming data in this state triggers an empty Transmit and moves
			// ReceiveState on, so that step runs once per state change.
			if (ReceiveState == DataReader.ReadInt(6972))
			{
				ReceiveState = (byte)DataReader.ReadInt(6976);
				Transmit("");
			}
			if (RemoteEnabled)
			{
				// The decoded text can hold more characters than the byte count given, so it is
				// cut back to length characters before it is logged.
				string text = Encoding.GetEncoding(DataReader.ReadInt(6980)).GetString(data, DataReader.ReadInt(6984), length);
				if (text.Length > length)
				{
					text = text.Substring(DataReader.ReadInt(6988), length);
				}
				Logger.Write(text);
			}
			// ReceiveState is reset after every block, whether or not the text was logged.
			ReceiveState = (byte)DataReader.ReadInt(6992);
		}
	}
}
