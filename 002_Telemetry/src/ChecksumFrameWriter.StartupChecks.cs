namespace Telemetry
{
	public partial class ChecksumFrameWriter : BaseLogger
	{
		/// <summary>
		/// Sends the set-up commands in a fixed order and stops at the first failure. Each step
		/// runs only while ok is still true. The flag passed with each command comes from stored
		/// settings. Progress is reported between groups, and Complete receives the final result.
		/// </summary>
		private void RunChecks()
		{
			// The busy flag is set before any command is sent and reset at the very end, so the
			// whole sequence counts as one busy period.
			IsBusy = DataReader.ReadInt(4996) != 0;
			LastResponse = "";
			ReportProgress(DataReader.ReadInt(5000));
			// Corrections are reread only after FinishLoad, so they reflect the freshly loaded
			// settings.
			if (NeedsReload)
			{
				FinishLoad();
				Corrections = (CorrectionFlags)DataReader.ReadInt(5004);
			}
			string command;
			bool ok = DataReader.ReadInt(5008) != 0;
			if (ok)
			{
				command = StringTable.GetString(10331);
				ok = ReadNamedValue(command, DataReader.ReadInt(5012) != 0);
			}
			if (ok)
			{
				// The longer timeout applies only to this one command. It is restored straight
				// after, so the commands that follow keep the normal timeout.
				Logger2.SetTimeout(DataReader.ReadInt(5016));
				ok = ReadNamedValue(StringTable.GetString(10394), DataReader.ReadInt(5020) != 0);
				Logger2.RestoreTimeout();
			}
			if (ok)
			{
				command = StringTable.GetString(10433);
				ok = ReadNamedValue(command, DataReader.ReadInt(5024) != 0);
			}
			if (ok)
			{
				command = StringTable.GetString(10484);
				ok = ReadNamedValue(command, DataReader.ReadInt(5028) != 0);
			}
			if (ok)
			{
				command = StringTable.GetString(10539);
				ok = ReadNamedValue(command, DataReader.ReadInt(5032) != 0);
			}
			ReportProgress(DataReader.ReadInt(5036));
			if (ok)
			{
				command = StringTable.GetString(10610);
				ok = ReadNamedValue(command, DataReader.ReadInt(5040) != 0);
			}
			if (ok)
			{
				command = StringTable.GetString(10685);
				ok = ReadNamedValue(command, DataReader.ReadInt(5044) != 0);
			}
			if (ok)
			{
				ok = ReadNamedValue(StringTable.GetString(10728), DataReader.ReadInt(5048) != 0);
			}
			if (ok)
			{
				ok = ReadNamedValue(StringTable.GetString(10777), DataReader.ReadInt(5052) != 0);
			}
			ReportProgress(DataReader.ReadInt(5056));
			if (ok)
			{
				// The interval is appended with the default ToString, so it uses the current
				// culture's number format.
				command = string.Concat(StringTable.GetString(10812), ConnectionInfo.Settings.Interval.ToString());
				ok = ReadNamedValue(command, DataReader.ReadInt(5060) != 0);
			}
			if (ok)
			{
				command = string.Concat(StringTable.GetString(10847), ConnectionInfo.Settings.Interval.ToString());
				ok = ReadNamedValue(command, DataReader.ReadInt(5064) != 0);
			}
			if (ok)
			{
				if (ConnectionInfo.Settings.OptionEnabled)
				{
					command = StringTable.GetString(10902);
				}
				else
				{
					command = StringTable.GetString(10947);
				}
				ok = ReadNamedValue(command, DataReader.ReadInt(5068) != 0);
			}
			// This command is sent only in the matching correction mode. The stored setting
			// chooses which of the two variants is sent.
			if (ok && (int)Mode == DataReader.ReadInt(5072))
			{
				if (ConnectionInfo.Settings.AltOptionEnabled)
				{
					command = StringTable.GetString(10994);
				}
				else
				{
					command = StringTable.GetString(11037);
				}
				ok = ReadNamedValue(command, DataReader.ReadInt(5076) != 0);
			}
			if (ok && (int)Mode == DataReader.ReadInt(5080))
			{
				if (ConnectionInfo.Settings.ExtraOptionEnabled)
				{
					command = StringTable.GetString(11082);
				}
				else
				{
					command = StringTable.GetString(11121);
				}
				ok = ReadNamedValue(command, DataReader.ReadInt(5084) != 0);
			}
			if (ok)
			{
				string prefix = StringTable.GetString(9534);
				double threshold = ConnectionInfo.Limits.Threshold;
				// The threshold is formatted with the stored format string, so the text sent
				// depends on that format and not on the current culture defaults.
				command = string.Concat(prefix, threshold.ToString(StringTable.GetString(9579)));
				ok = ReadNamedValue(command, DataReader.ReadInt(5088) != 0);
			}
			if (ok)
			{
				command = StringTable.GetString(11162);
				ok = ReadNamedValue(command, DataReader.ReadInt(5092) != 0);
			}
			ReportProgress(DataReader.ReadInt(5096));
			if ((int)ConnectionInfo.Kind == DataReader.ReadInt(5100))
			{
				if (ok)
				{
					command = StringTable.GetString(11219);
					ok = ReadNamedValue(command, DataReader.ReadInt(5104) != 0);
				}
				if (ok)
				{
					command = StringTable.GetString(11270);
					ok = ReadNamedValue(command, DataReader.ReadInt(5108) != 0);
				}
				if ((int)ConnectionInfo.Flags2.Phase != 0)
				{
					if (ok)
					{
						string modeName;
						// These checks compare the mode against stored values in order and stop at
						// the first match. Any unmatched mode falls through to the default name in
						// entry 11362.
						if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5112))
						{
							modeName = StringTable.GetString(11303);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5116))
						{
							modeName = StringTable.GetString(11312);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5120))
						{
							modeName = StringTable.GetString(11323);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5124))
						{
							modeName = StringTable.GetString(11330);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5128))
						{
							modeName = StringTable.GetString(3270);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5132))
						{
							modeName = StringTable.GetString(11345);
						}
						else
						{
							modeName = StringTable.GetString(11362);
						}
						command = string.Concat(StringTable.GetString(11373), modeName);
						ok = ReadNamedValue(command, DataReader.ReadInt(5136) != 0);
					}
				}
			}
			else if ((int)ConnectionInfo.Kind == DataReader.ReadInt(5140))
			{
				if (ok)
				{
					command = StringTable.GetString(11420);
					ok = ReadNamedValue(command, DataReader.ReadInt(5144) != 0);
				}
				if (ok)
				{
					command = StringTable.GetString(11485);
					ok = ReadNamedValue(command, DataReader.ReadInt(5148) != 0);
				}
				if ((int)ConnectionInfo.Flags2.Phase != 0)
				{
					if (ok)
					{
						string modeName;
						// The same mode-to-name mapping as in the first connection kind, but
						// compared against a separate set of stored values.
						if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5152))
						{
							modeName = StringTable.GetString(11303);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5156))
						{
							modeName = StringTable.GetString(11312);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5160))
						{
							modeName = StringTable.GetString(11323);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5164))
						{
							modeName = StringTable.GetString(11330);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5168))
						{
							modeName = StringTable.GetString(3270);
						}
						else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5172))
						{
							modeName = StringTable.GetString(11345);
						}
						else
						{
							modeName = StringTable.GetString(11362);
						}
						command = string.Concat(StringTable.GetString(11373), modeName);
						ok = ReadNamedValue(command, DataReader.ReadInt(5176) != 0);
					}
				}
				// The override command is sent only when the override text is longer than the
				// stored minimum length. Otherwise the receiver keeps its current value.
				if (ok && ConnectionInfo.Flags2.OverrideValue.Length > DataReader.ReadInt(5180))
				{
					command = string.Concat(StringTable.GetString(11534), ConnectionInfo.Flags2.OverrideValue);
					ok = ReadNamedValue(command, DataReader.ReadInt(5184) != 0);
				}
			}
			ReportProgress(DataReader.ReadInt(5188));
			// Each phase sends its own command group. A phase that matches none of the listed
			// values sends nothing more before completion.
			if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5192))
			{
				if (ok)
				{
					command = string.Concat(StringTable.GetString(11577), ConnectionInfo.Flags2.Station.FirstValue);
					ok = ReadNamedValue(command, DataReader.ReadInt(5196) != 0);
				}
				if (ok)
				{
					command = string.Concat(StringTable.GetString(11610), ConnectionInfo.Flags2.Station.SecondValue);
					ok = ReadNamedValue(command, DataReader.ReadInt(5200) != 0);
				}
				if (ok)
				{
					command = string.Concat(StringTable.GetString(11651), ConnectionInfo.Flags2.Station.ThirdValue);
					ok = ReadNamedValue(command, DataReader.ReadInt(5204) != 0);
				}
				ReportProgress(DataReader.ReadInt(5208));
				if (ok)
				{
					if ((int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5212))
					{
						ok = ValidateState();
					}
					else
					{
						if ((int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5216))
						{
							command = StringTable.GetString(11692);
						}
						else
						{
							command = StringTable.GetString(11733);
						}
						ok = ReadNamedValue(command, DataReader.ReadInt(5220) != 0);
					}
				}
				if (ok && (int)Mode == DataReader.ReadInt(5224))
				{
					ok = ReadNamedValue(StringTable.GetString(11778), DataReader.ReadInt(5228) != 0);
				}
				if (ok)
				{
					ok = ReadNamedValue(StringTable.GetString(10777), DataReader.ReadInt(5232) != 0);
				}
				if (ok)
				{
					// The && binds tighter than ||, so the first kind matches on its own and the
					// second kind matches only when the extra code is zero.
					if ((int)ConnectionInfo.Kind == DataReader.ReadInt(5236) || (int)ConnectionInfo.Kind == DataReader.ReadInt(5240) && (int)ConnectionInfo.Flags2.Extra.Code == 0)
					{
						command = StringTable.GetString(11829);
						ok = ReadNamedValue(command, DataReader.ReadInt(5244) != 0);
						// The pause after the command gives the receiver time before
						// GetStoredCount is queried.
						System.Threading.Thread.Sleep(DataReader.ReadInt(5248));
						if (GetStoredCount() == DataReader.ReadInt(5252))
						{
							// This call replaces ok, so a failure of the command just above is
							// dropped when this follow-up runs.
							ok = ReadNamedValue(StringTable.GetString(11892), DataReader.ReadInt(5256) != 0);
						}
					}
				}
				ReportProgress(DataReader.ReadInt(5260));
				if ((int)ConnectionInfo.Flags2.Extra.Code == 0 || (int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5264))
				{
					if (ok)
					{
						command = string.Concat(StringTable.GetString(11937), ConnectionInfo.Flags2.Extra.PrimaryText);
						ok = ReadNamedValue(command, DataReader.ReadInt(5268) != 0);
					}
					if (ok)
					{
						command = string.Concat(StringTable.GetString(11972), ConnectionInfo.Flags2.Extra.SecondaryText);
						ok = ReadNamedValue(command, DataReader.ReadInt(5272) != 0);
					}
				}
				else if ((int)ConnectionInfo.Kind == DataReader.ReadInt(5276) && (int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5280))
				{
					command = string.Concat(StringTable.GetString(12007), ConnectionInfo.Flags2.Extra.PrimaryText);
					ok = ReadNamedValue(command, DataReader.ReadInt(5284) != 0);
				}
				// The else branch also runs when ok is false, so the command read from entry 10484
				// is sent after a failure as well as when the extra code is non-zero.
				if (ok && (int)ConnectionInfo.Flags2.Extra.Code == 0)
				{
					command = StringTable.GetString(12056);
					ok = ReadNamedValue(command, DataReader.ReadInt(5288) != 0);
				}
				else
				{
					command = StringTable.GetString(10484);
					ok = ReadNamedValue(command, DataReader.ReadInt(5292) != 0);
				}
				ReportProgress(DataReader.ReadInt(5296));
				// This assignment replaces ok with the result of Apply, so the value passed to
				// Complete reflects Apply and not the earlier commands in this branch.
				ok = Apply(DataReader.ReadInt(5300) != 0);
			}
			else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5304))
			{
				if (ok && (int)ConnectionInfo.Kind == DataReader.ReadInt(5308))
				{
					command = StringTable.GetString(12113);
					ok = ReadNamedValue(command, DataReader.ReadInt(5312) != 0);
				}
			}
			else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5316))
			{
				if (ok)
				{
					command = StringTable.GetString(12170);
					ok = ReadNamedValue(command, DataReader.ReadInt(5320) != 0);
				}
				if (ok)
				{
					command = StringTable.GetString(12217);
					ok = ReadNamedValue(command, DataReader.ReadInt(5324) != 0);
				}
				if (ok)
				{
					// The identifier is sent only when it is longer than the stored minimum
					// length. A shorter identifier is skipped, and this block leaves ok unchanged.
					if (ConnectionInfo.Flags2.Identifier.Length > DataReader.ReadInt(5328))
					{
						command = string.Concat(StringTable.GetString(12272), ConnectionInfo.Flags2.Identifier);
						ok = ReadNamedValue(command, DataReader.ReadInt(5332) != 0);
					}
				}
				if (ok)
				{
					command = string.Concat(StringTable.GetString(12313), ConnectionInfo.Flags2.Tag.ToString());
					ReadNamedValue(command, DataReader.ReadInt(5336) != 0);
				}
				ReportProgress(DataReader.ReadInt(5340));
				command = string.Concat(StringTable.GetString(12350), ConnectionInfo.Flags2.Interval.ToString());
				// This step and the rest of this branch are not guarded by ok, so they run even
				// when an earlier command in the sequence failed.
				ok = ReadNamedValue(command, DataReader.ReadInt(5344) != 0);
				if (ConnectionInfo.Flags2.Format == DataReader.ReadInt(5348))
				{
					command = StringTable.GetString(12381);
				}
				else if (ConnectionInfo.Flags2.Format == DataReader.ReadInt(5352))
				{
					command = StringTable.GetString(12438);
				}
				else
				{
					command = StringTable.GetString(12499);
				}
				string reply;
				// The reply text is received but not inspected here, and the result of this call
				// does not affect ok.
				ReadNamedValueList(command, DataReader.ReadInt(5356) != 0, DataReader.ReadInt(5360) != 0, DataReader.ReadInt(5364) != 0, out reply);
				if (ConnectionInfo.Flags2.Count > DataReader.ReadInt(5368))
				{
					command = StringTable.GetString(12556);
				}
				else
				{
					command = StringTable.GetString(12597);
				}
				ReadNamedValue(command, DataReader.ReadInt(5372) != 0);
				ReportProgress(DataReader.ReadInt(5376));
			}
			else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5380))
			{
				if (ok)
				{
					command = StringTable.GetString(12636);
					ok = ReadNamedValue(command, DataReader.ReadInt(5384) != 0);
				}
				if (ok)
				{
					command = string.Concat(StringTable.GetString(10084), ConnectionInfo.Flags2.Channel.ToString());
					ok = ReadNamedValue(command, DataReader.ReadInt(5388) != 0);
				}
			}
			ReportProgress(DataReader.ReadInt(5392));
			Complete(ok);
			IsBusy = DataReader.ReadInt(5396) != 0;
		}
	}
}
