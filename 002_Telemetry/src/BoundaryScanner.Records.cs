namespace Telemetry
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	
	public partial class BoundaryScanner : BaseLogger
	{
		public override bool CollectReadings(bool applySettings, List<ContactDetails> records, bool namesOnly)
		{
			records.Clear();
			LabelText = "";
			// When the stored phase matches, no commands are sent and only AppendRecords fills the
			// list, so applySettings and namesOnly have no effect on this path.
			if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(9856))
			{
				AppendRecords(records);
			}
			else
			{
				// isBusy is set before any command goes out, and the finally block sets it again
				// on every exit, including when an exception is caught.
				isBusy = (DataReader.ReadInt(9860) != 0);
				try
				{
					RaiseValue(DataReader.ReadInt(9864));
					// This starting value only matters when applySettings is false. It then
					// decides on its own whether the entries are read back.
					bool openComport = (byte)DataReader.ReadInt(9868) != 0;
					ResetSession();
					// The product name and type text default to the device's own values. One type
					// branch replaces both with fixed strings, and debugEnabled picks which type
					// string is used.
					string ProductName = ConnectionInfo.Flags2.Name.ToString();
					string iType = "";
					if ((int)ConnectionInfo.Flags2.Type == DataReader.ReadInt(9872))
					{
						iType = StringTable.GetString(20854);
					}
					else if ((int)ConnectionInfo.Flags2.Type == DataReader.ReadInt(9876))
					{
						iType = StringTable.GetString(20951);
					}
					else if ((int)ConnectionInfo.Flags2.Type == DataReader.ReadInt(9880))
					{
						iType = StringTable.GetString(20987);
					}
					else if ((int)ConnectionInfo.Flags2.Type == DataReader.ReadInt(9884))
					{
						if (debugEnabled)
						{
							iType = StringTable.GetString(21018);
							ProductName = StringTable.GetString(18641);
						}
						else
						{
							iType = StringTable.GetString(21057);
							ProductName = StringTable.GetString(18641);
						}
					}
					// The pauses between commands come from stored values and give the receiver
					// time to answer before the next command.
					bool bRefresh = ReadEntryWithoutOutput(StringTable.GetString(17975));
					Thread.Sleep(DataReader.ReadInt(9888));
					bool bSuccess = ProcessSingleEntry(StringTable.GetString(19961));
					RaiseValue(DataReader.ReadInt(9892));
					// Each settings command runs only if the one before it succeeded. openComport
					// carries that result, so the first failure skips the remaining settings and
					// the read-back.
					if (applySettings)
					{
						openComport = ProcessSingleEntry(StringTable.GetString(20132));
						Thread.Sleep(DataReader.ReadInt(9896));
						RaiseValue(DataReader.ReadInt(9900));
						if (openComport)
						{
							openComport = ProcessSingleEntry(StringTable.GetString(20165) + iType + StringTable.GetString(13541) + ProductName);
							Thread.Sleep(DataReader.ReadInt(9904));
						}
						if (openComport)
						{
							openComport = ProcessSingleEntry(StringTable.GetString(20196) + ConnectionInfo.Flags2.PortSetting.Mode + StringTable.GetString(13541) + ConnectionInfo.Flags2.PortSetting.Address);
						}
						RaiseValue(DataReader.ReadInt(9908));
						if (openComport)
						{
							// The pieces are placed at stored indexes and joined with no
							// separator, so the command text depends on those indexes and on the
							// array length.
							string[] ony = new string[DataReader.ReadInt(9912)];
							ony[DataReader.ReadInt(9916)] = StringTable.GetString(20239);
							ony[DataReader.ReadInt(9920)] = iType;
							ony[DataReader.ReadInt(9924)] = StringTable.GetString(20270);
							ony[DataReader.ReadInt(9928)] = ConnectionInfo.Flags2.PortSetting.BaseHeight.Trim();
							ony[DataReader.ReadInt(9932)] = StringTable.GetString(20281);
							ony[DataReader.ReadInt(9936)] = ConnectionInfo.Flags2.PortSetting.NtripServer;
							ony[DataReader.ReadInt(9940)] = StringTable.GetString(20286);
							openComport = ProcessSingleEntry(string.Concat(ony));
							Thread.Sleep(DataReader.ReadInt(9944));
						}
						RaiseValue(DataReader.ReadInt(9948));
						if (openComport)
						{
							openComport = ProcessSingleEntry(StringTable.GetString(21458));
							Thread.Sleep(DataReader.ReadInt(9952));
						}
						RaiseValue(DataReader.ReadInt(9956));
						if (openComport)
						{
							openComport = ProcessSingleEntry(StringTable.GetString(21547) + ConnectionInfo.Flags2.Extra.Address + StringTable.GetString(13541) + ConnectionInfo.Flags2.Extra.Mode);
							Thread.Sleep(DataReader.ReadInt(9960));
						}
						if (openComport)
						{
							string[] onyo = new string[DataReader.ReadInt(9964)];
							onyo[DataReader.ReadInt(9968)] = StringTable.GetString(20417);
							onyo[DataReader.ReadInt(9972)] = ConnectionInfo.Flags2.Extra.NtripPort;
							onyo[DataReader.ReadInt(9976)] = StringTable.GetString(13541);
							onyo[DataReader.ReadInt(9980)] = ConnectionInfo.Flags2.Extra.NtripUserName;
							onyo[DataReader.ReadInt(9984)] = StringTable.GetString(20412);
							openComport = ProcessSingleEntry(string.Concat(onyo));
							Thread.Sleep(DataReader.ReadInt(9988));
						}
					}
					if (openComport)
					{
						RaiseValue(DataReader.ReadInt(9992));
						// The read-back is wrapped in a batch on the port, and EndBatch closes it
						// after the entries are collected.
						Port.BeginBatch(DataReader.ReadInt(9996));
						string satellites;
						if (TryParseEntry(StringTable.GetString(21606), out satellites))
						{
							char[] separators = new char[DataReader.ReadInt(10000)];
							separators[DataReader.ReadInt(10004)] = (char)DataReader.ReadInt(10008);
							string[] nbn = satellites.Split(separators);
							// The first field of the reply is taken as the entry count, and the
							// entry names follow at a fixed offset. A count of zero or less adds
							// no records.
							int nbn_Poin = IntParser.Parse(nbn[DataReader.ReadInt(10012)]);
							for (int i = DataReader.ReadInt(10016); i < nbn_Poin; i = i + DataReader.ReadInt(10080))
							{
								// The progress value moves linearly across the entries. For
								// example, with a base of 50, a span of 40 and 4 entries, it
								// reports 50, 60, 70 and 80.
								RaiseValue((int)(DataReader.ReadDouble(10020) + DataReader.ReadDouble(10028) * i / nbn_Poin));
								// In names-only mode no per-entry query is sent, and the four
								// detail fields are left empty.
								if (namesOnly)
								{
									SerialDeviceBase.AddRecord(records, nbn[DataReader.ReadInt(10036) + i], "", "", "", "");
								}
								else if (TryParseEntry(StringTable.GetString(21647) + nbn[i + DataReader.ReadInt(10040)], out satellites))
								{
									char[] fieldSeparators = new char[DataReader.ReadInt(10044)];
									fieldSeparators[DataReader.ReadInt(10048)] = (char)DataReader.ReadInt(10052);
									string[] aaj = satellites.Split(fieldSeparators);
									// Replies with fewer fields than required are skipped without
									// adding a record.
									if (aaj.Length >= DataReader.ReadInt(10056))
									{
										SerialDeviceBase.AddRecord(records, aaj[DataReader.ReadInt(10060)], aaj[DataReader.ReadInt(10064)], aaj[DataReader.ReadInt(10068)], aaj[DataReader.ReadInt(10072)], aaj[DataReader.ReadInt(10076)]);
									}
								}
							}
						}
						currentPrefix = "";
						Port.EndBatch();
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					isBusy = DataReader.ReadInt(10084) != 0;
				}
			}
			// The result reports whether more entries were collected than the stored threshold,
			// not whether the commands succeeded.
			return records.Count > DataReader.ReadInt(10088);
		}

		/// <summary>
		/// The status value starts from a base and adds a separate amount for each condition that
		/// holds. The total is appended to one fixed command.
		/// </summary>
		public override void ReportState(bool enabled)
		{
			base.ReportState(enabled);
			int num = DataReader.ReadInt(10092);
			if (enabled)
			{
				num += DataReader.ReadInt(10096);
			}
			if (Locked && ConnectionInfo.Options.IsHandHeld)
			{
				if (level >= DataReader.ReadDouble(10100))
				{
					num += DataReader.ReadInt(10108);
				}
			}
			if (Hidden && ConnectionInfo.Options.NtripClient)
			{
				num += DataReader.ReadInt(10112);
			}
			string command = StringTable.GetString(19514) + num;
			bool openComport = ReadEntryContent(command, DataReader.ReadInt(10116) != 0);
		}

		/// <summary>
		/// This is the same status command as ReportState, but base-station mode adds to the value,
		/// and the whole command is skipped while isDisabled is set.
		/// </summary>
		public override void ReportStateIfEnabled(bool enabled)
		{
			base.ReportStateIfEnabled(enabled);
			if (!isDisabled)
			{
				int num2 = DataReader.ReadInt(10120);
				if (ConnectionInfo.Options.IsBaseStation)
				{
					num2 += DataReader.ReadInt(10124);
				}
				// Both operands of & are always evaluated. It behaves as a logical AND here
				// because both are bool.
				if (Locked & enabled)
				{
					if (level >= DataReader.ReadDouble(10128))
					{
						num2 += DataReader.ReadInt(10136);
					}
				}
				if (Hidden && ConnectionInfo.Options.NtripClient)
				{
					num2 += DataReader.ReadInt(10140);
				}
				string command = StringTable.GetString(19514) + num2;
				bool openComport = ReadEntryContent(command, DataReader.ReadInt(10144) != 0);
			}
		}

		public override void ReportAltState(bool enabled)
		{
			base.ReportAltState(enabled);
			if (!isDisabled)
			{
				int num = DataReader.ReadInt(10148);
				if (ConnectionInfo.Options.IsBaseStation)
				{
					num += DataReader.ReadInt(10152);
				}
				if (Locked && ConnectionInfo.Options.IsHandHeld && level >= DataReader.ReadDouble(10156))
				{
					num += DataReader.ReadInt(10164);
				}
				if (Hidden & enabled)
				{
					num += DataReader.ReadInt(10168);
				}
				string command = StringTable.GetString(19514) + num;
				bool openComport = ReadEntryContent(command, DataReader.ReadInt(10172) != 0);
			}
		}

		/// <summary>
		/// The command is sent only at or above the stored level. The firmware flag chooses between
		/// two fixed command texts.
		/// </summary>
		public override void ReportLevel(bool enabled)
		{
			base.ReportLevel(enabled);
			if (level >= DataReader.ReadDouble(10176))
			{
				string command;
				if (ConnectionInfo.Options.IsSatellite2Dot0)
				{
					command = StringTable.GetString(19543);
				}
				else
				{
					command = StringTable.GetString(19578);
				}
				bool openComport = ReadEntryContent(command, DataReader.ReadInt(10184) != 0);
			}
		}

		public override void ReportStartup()
		{
			base.ReportStartup();
			bool openComport = ReadEntryContent(StringTable.GetString(21690), DataReader.ReadInt(10188) != 0);
		}

		public override void SendNotification(int value)
		{
			string serverName = ConnectionInfo.Flags2.Name.ToString();
			string IP = "";
			string port = "";
			string ready = StringTable.GetString(19181);
			// ResolveMessageParts fills IP and port and may replace serverName and ready, so
			// serverName's default from the device name can be overridden.
			ResolveMessageParts(out IP, out port, ref serverName, ref ready);
			string command = StringTable.GetString(20626) + serverName + StringTable.GetString(13541) + IP + StringTable.GetString(20405) + value.ToString();
			bool openComport = ProcessSingleEntry(string.Concat(command));
		}

		public override bool IsActive
		{
			get
			{
				return DataReader.ReadInt(10220) != 0;
			}
		}

		public override void ApplyLabel(string label, DateTime time, short code)
		{
			base.ApplyLabel(label, time, code);
			currentLine = label;
		}

		public override void ApplyMode(short value)
		{
			// Each recognised value maps to a stored mode. Two values are honoured only while
			// isDisabled is false; otherwise they fall through to the default mode, as any unknown
			// value does.
			if (value == DataReader.ReadInt(10224))
			{
				mode = (short)DataReader.ReadInt(10228);
			}
			else if (value == DataReader.ReadInt(10232))
			{
				mode = (short)DataReader.ReadInt(10236);
			}
			else if (value == DataReader.ReadInt(10240))
			{
				mode = (short)DataReader.ReadInt(10244);
			}
			else if (value == DataReader.ReadInt(10248))
			{
				mode = (short)DataReader.ReadInt(10252);
			}
			else if (value == DataReader.ReadInt(10256))
			{
				mode = (short)DataReader.ReadInt(10260);
			}
			else if (value == DataReader.ReadInt(10264))
			{
				mode = (short)DataReader.ReadInt(10268);
			}
			else if (value == DataReader.ReadInt(10272) && !isDisabled)
			{
				mode = (short)DataReader.ReadInt(10276);
			}
			else if (value == DataReader.ReadInt(10280) && !isDisabled)
			{
				mode = (short)DataReader.ReadInt(10284);
			}
			else
			{
				mode = (short)DataReader.ReadInt(10288);
			}
		}
	}
}
