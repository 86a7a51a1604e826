/*
 * Sends text commands through Log.TryConfigure with a checksum and a delimiter appended, then
 * trims the reply to the part answering the command and decides success from it. The SendCommand
 * overloads first store two prefixes cut from the command in Version2 and Signature, which the
 * execute methods later use to find the reply. Checksums XOR the characters or bytes that follow a
 * start marker, stopping at an end marker. ComputeCrc folds each byte through CrcTableEntry, which
 * derives every table entry on demand from seedValue. The rest are overridable hooks, expiry
 * checks on IsTemporary, StartedAt and EndedAt, and a position check whose result reaches
 * validated and PlaySound.
 */
using System;
namespace Dialogs {
	public abstract partial class RecordParserBase {

		/// <summary>
		/// Version2 and Signature are overwritten on every call, so replies are matched against the
		/// prefix of the latest command; each overload passes its own fixed pair of flags on.
		/// </summary>
		protected bool SendCommand(string command) {
			Version2 = string.Concat(StringTable.Get(9638), command.Substring(ValueTable.Get(17380), ValueTable.Get(17384)));
			Signature = string.Concat(StringTable.Get(9653), command.Substring(ValueTable.Get(17388), ValueTable.Get(17392)));
			string response;
			return ExecuteCommand(command, ValueTable.Get(17396) != 0, ValueTable.Get(17400) != 0, out response);
		}

		protected bool SendCommand(string command, out string response) {
			Version2 = string.Concat(StringTable.Get(9638), command.Substring(ValueTable.Get(17404), ValueTable.Get(17408)));
			Signature = string.Concat(StringTable.Get(9653), command.Substring(ValueTable.Get(17412), ValueTable.Get(17416)));
			return ExecuteCommand(command, ValueTable.Get(17420) != 0, ValueTable.Get(17424) != 0, out response);
		}

		protected bool SendCommand(string command, out string response, out byte[] data) {
			Version2 = string.Concat(StringTable.Get(9638), command.Substring(ValueTable.Get(17428), ValueTable.Get(17432)));
			Signature = string.Concat(StringTable.Get(9653), command.Substring(ValueTable.Get(17436), ValueTable.Get(17440)));
			return ExecuteBinaryCommand(command, ValueTable.Get(17444) != 0, ValueTable.Get(17448) != 0, out response, out data);
		}

		protected bool ExecuteCommand(string command, bool waitForResponse) {
			string response;
			return ExecuteCommand(command, waitForResponse, ValueTable.Get(17452) != 0, out response);
		}

		/// <summary>
		/// The result keeps its starting value unless a reply arrives and either its acknowledgment
		/// characters or the Version2 prefix are found in it.
		/// </summary>
		protected bool ExecuteCommand(string command, bool waitForResponse, bool checkAcknowledge, out string response) {
			bool result = ValueTable.Get(17456) != 0;
			if (waitForResponse) {
				if (messageLogged != null) {
					messageLogged(command, ValueTable.Get(17460) != 0);
				}
				// The frame sent is the command, a separator string, the command's checksum and
				// the shared delimiter, while messageLogged sees only the bare command.
				if (Log.TryConfigure(command + StringTable.Get(9676) + ComputeChecksum(command) + Separators.Delimiter, out response)) {
					if (pendingState != null) {
						pendingState(response, ValueTable.Get(17464) != 0);
					}
					// Two reply shapes are handled: one holding a marker string, cut from that
					// marker with delimiters removed, and otherwise one located by the Version2
					// prefix stored by SendCommand.
					int num = response.IndexOf(StringTable.Get(9700));
					if (num >= ValueTable.Get(17484)) {
						response = response.Substring(num);
						response = response.Replace(Separators.Delimiter, "");
						num = response.IndexOf((char)ValueTable.Get(17488));
						if (num > ValueTable.Get(17492)) {
							// Characters at fixed offsets before the terminator decide the result:
							// the first is compared with one constant and only if it matches is
							// the second tested; the reply is then cut to end before the
							// terminator.
							result = (response[num - ValueTable.Get(17496)] != ValueTable.Get(17500) ? ValueTable.Get(17512) : response[num - ValueTable.Get(17504)] == ValueTable.Get(17508) ? 1 : 0) != 0;
							response = response.Substring(ValueTable.Get(17516), num);
						}
					} else {
						// If Version2 is not found either, result keeps its starting value and
						// response stays the full raw reply.
						num = response.IndexOf(Version2);
						if (num >= ValueTable.Get(17520)) {
							response = response.Substring(num);
							num = response.IndexOf((char)ValueTable.Get(17524));
							if (num >= ValueTable.Get(17528)) {
								response = response.Substring(ValueTable.Get(17532), num);
							}
							result = (ValueTable.Get(17536) != 0);
						}
					}
				} else if (pendingState != null) {
					// When TryConfigure fails, pendingState gets two fields of the split command
					// wrapped in fixed strings, followed by whatever TryConfigure left in
					// response.
					string text = "";
					if (command != null) {
						char[] separators = new char[ValueTable.Get(17540)];
						separators[ValueTable.Get(17544)] = (char)ValueTable.Get(17548);
						string[] array = command.Split(separators);
						// Commands that split into too few fields give an empty prefix, so only
						// the response text is reported.
						if (array.Length >= ValueTable.Get(17552)) {
							string[] pieces = new string[ValueTable.Get(17556)];
							pieces[ValueTable.Get(17560)] = StringTable.Get(9721);
							pieces[ValueTable.Get(17564)] = array[ValueTable.Get(17568)];
							pieces[ValueTable.Get(17572)] = StringTable.Get(9724);
							pieces[ValueTable.Get(17576)] = array[ValueTable.Get(17580)];
							pieces[ValueTable.Get(17584)] = StringTable.Get(9727);
							text = string.Concat(pieces);
						}
					}
					text += response;
					pendingState(text, ValueTable.Get(17588) != 0);
				}
			} else {
				if (messageLogged != null) {
					messageLogged(command, ValueTable.Get(17592) != 0);
				}
				// Without waiting, no reply is read and the result is fixed whether or not
				// TryConfigure succeeded.
				response = "";
				Log.TryConfigure(command + StringTable.Get(9676) + ComputeChecksum(command) + Separators.Delimiter);
				result = (ValueTable.Get(17596) != 0);
			}
			return result;
		}

		/// <summary>
		/// Parses replies the same way as ExecuteCommand but also returns the binary payload, and
		/// raises neither messageLogged nor pendingState; if TryConfigure fails, result keeps its
		/// starting value.
		/// </summary>
		protected bool ExecuteBinaryCommand(string command, bool waitForResponse, bool checkAcknowledge, out string response, out byte[] data) {
			bool result = ValueTable.Get(17600) != 0;
			if (waitForResponse) {
				if (Log.TryConfigure(command + StringTable.Get(9676) + ComputeChecksum(command) + Separators.Delimiter, out response, out data)) {
					int num = response.IndexOf(StringTable.Get(9700));
					if (num >= ValueTable.Get(17620)) {
						response = response.Substring(num);
						response = response.Replace(Separators.Delimiter, "");
						num = response.IndexOf((char)ValueTable.Get(17624));
						if (num > ValueTable.Get(17628)) {
							result = (response[num - ValueTable.Get(17632)] != ValueTable.Get(17636) ? ValueTable.Get(17648) : response[num - ValueTable.Get(17640)] == ValueTable.Get(17644) ? 1 : 0) != 0;
							response = response.Substring(ValueTable.Get(17652), num);
						}
					} else {
						num = response.IndexOf(Version2);
						if (num >= ValueTable.Get(17656)) {
							response = response.Substring(num);
							num = response.IndexOf((char)ValueTable.Get(17660));
							if (num >= ValueTable.Get(17664)) {
								response = response.Substring(ValueTable.Get(17668), num);
							}
							result = (ValueTable.Get(17672) != 0);
						}
					}
				}
			} else {
				response = "";
				// Assigns a new array so the out parameter is set even though nothing is received.
				data = new byte[ValueTable.Get(17676)];
				Log.TryConfigure(command + StringTable.Get(9676) + ComputeChecksum(command) + Separators.Delimiter);
				result = (ValueTable.Get(17680) != 0);
			}
			return result;
		}

		/// <summary>
		/// Exceptions in the loop, such as a null text or a character too large for Convert.ToByte,
		/// are swallowed and the checksum gathered so far is formatted and returned.
		/// </summary>
		protected string ComputeChecksum(string text) {
			int checksum = ValueTable.Get(17688);
			try {
				bool inside = (byte)ValueTable.Get(17692) != 0;
				for (int i = ValueTable.Get(17696); i < text.Length; i += ValueTable.Get(17716)) {
					char c = text[i];
					// A start marker only sets inside, so one seen again later leaves the running
					// checksum unchanged.
					if (c == ValueTable.Get(17704)) {
						inside = (byte)ValueTable.Get(17708) != 0;
					} else {
						if (c == ValueTable.Get(17712)) {
							break;
						}
						if (inside) {
							// A zero accumulator is replaced rather than XORed, which gives the
							// same value as XOR with zero.
							if (checksum == 0) {
								checksum = System.Convert.ToByte(c);
							} else {
								checksum ^= System.Convert.ToByte(c);
							}
						}
					}
				}
			} catch {
			}
			return checksum.ToString(StringTable.Get(9732));
		}

		/// <summary>
		/// With includeAll the end marker no longer stops the scan; if inside is not set when the
		/// loop ends, the UTF-8 bytes of an empty string are returned instead of a checksum.
		/// </summary>
		protected byte[] ComputeChecksum(byte[] data, bool includeAll) {
			int checksum = ValueTable.Get(17720);
			bool inside = (byte)ValueTable.Get(17724) != 0;
			for (int i = ValueTable.Get(17728); i < data.Length; i += ValueTable.Get(17744)) {
				byte b = data[i];
				if (b == ValueTable.Get(17732)) {
					inside = (byte)ValueTable.Get(17736) != 0;
				} else {
					if (b == ValueTable.Get(17740) && !includeAll) {
						break;
					}
					if (inside) {
						if (checksum == 0) {
							checksum = (int)b;
						} else {
							checksum ^= (int)b;
						}
					}
				}
			}
			string s;
			if (inside) {
				s = checksum.ToString(StringTable.Get(9732));
			} else {
				s = "";
			}
			return System.Text.Encoding.UTF8.GetBytes(s);
		}

		/// <summary>
		/// Each step shifts the running value right, masks it and XORs in the table entry picked by
		/// the low bits of the running value XOR the data byte; the returned value is not inverted
		/// here.
		/// </summary>
		protected ulong ComputeCrc(byte[] data) {
			ulong crc = (ulong)ValueTable.Get(17748);
			for (int i = ValueTable.Get(17752); i < data.Length; i += ValueTable.Get(17768)) {
				long high = (long)(crc >> ValueTable.Get(17756)) & ValueTable.Get(17760);
				ulong entry = CrcTableEntry((int)(crc ^ (ulong)data[i]) & ValueTable.Get(17764));
				crc = (ulong)high ^ entry;
			}
			return crc;
		}

		/// <summary>
		/// Shifts the index right a fixed number of times, XORing seedValue in whenever the tested
		/// bit is set; nothing is cached, so this loop runs again for every data byte.
		/// </summary>
		private ulong CrcTableEntry(int index) {
			ulong num = (ulong)index;
			for (int i = ValueTable.Get(17772); i > ValueTable.Get(17792); i -= ValueTable.Get(17788)) {
				if (((long)num & ValueTable.Get(17776)) != 0L) {
					num = (num >> ValueTable.Get(17780) ^ this.seedValue);
				} else {
					num >>= ValueTable.Get(17784);
				}
			}
			return num;
		}

		public virtual void ApplyOptions(LogOptions options) {
		}

		public virtual void OnActiveChanged(bool value) {
		}

		public virtual void SendModeCommand(bool value) {
		}

		public virtual string ReadHeaderValue() {
			return "";
		}

		public virtual void SaveOptions(LogOptions options) {
		}

		public virtual void SendCellStatus() {
		}

		public virtual void ReportDiagnostics() {
		}

		public virtual LogOptions CurrentOptions {
			get {
				return this.Options;
			}
		}

		public virtual void Pause() {
		}

		public virtual bool ReadOnly {
			get {
				return this.IsReadOnly;
			}
		}

		public virtual bool HasErrors() {
			return ValueTable.Get(17796) != 0;
		}

		public virtual void ApplyDefaults2() {
		}

		/// <summary>
		/// Non-temporary instances get a fixed result; temporary ones compare the days of StartedAt
		/// minus EndedAt with a limit, which relies on TryRestoreDate having set EndedAt first.
		/// </summary>
		public bool IsPeriodValid() {
			bool result;
			if (this.IsTemporary) {
				if (this.TryRestoreDate()) {
					result = (this.StartedAt.Subtract(this.EndedAt).Days < ValueTable.Get(17800));
				} else {
					result = (ValueTable.Get(17804) != 0);
				}
			} else {
				result = (ValueTable.Get(17808) != 0);
			}
			return result;
		}

		public virtual bool TryRestoreDate() {
			// The base version leaves EndedAt at DateTime's default, so overrides that restore a
			// stored date must set EndedAt themselves.
			this.EndedAt = default(DateTime);
			return ValueTable.Get(17812) != 0;
		}

		protected virtual void ReadExpiryDate() {
			this.IsTemporary = (ValueTable.Get(17816) != 0);
			// Uses local time, which IsPeriodValid later compares with EndedAt.
			this.StartedAt = DateTime.Now;
		}

		protected virtual bool TryMatchToken(string token) {
			return ValueTable.Get(17820) != 0;
		}

		public void CheckExpiry(out bool expired) {
			// expired always gets a constant here; the expiry date is only re-read when IsDirty is
			// set.
			expired = (ValueTable.Get(17824) != 0);
			if (this.IsDirty) {
				this.ReadExpiryDate();
			}
		}

		public bool Temporary {
			get {
				return this.IsTemporary;
			}
		}

		public DateTime StartDate {
			get {
				return this.StartedAt;
			}
		}

		protected void ClearPosition() {
			this.History.ClearPosition();
		}

		protected void CheckPosition(double latitude, double longitude, double height) {
			// The result comes back through OnPositionChecked as a callback from History, not as a
			// return value.
			this.History.CheckPosition(latitude, longitude, height, new ValidityHandler(this.OnPositionChecked));
		}

		private void OnPositionChecked(bool valid) {
			// validated is raised before the sound, and one of two sounds is chosen by the result.
			if (this.validated != null) {
				this.validated(valid);
			}
			if (valid) {
				this.PlaySound(StringTable.Get(9737));
			} else {
				this.PlaySound(StringTable.Get(9764));
			}
		}

		protected void RaiseClosing(SimulationSettings settings) {
			if (this.closing != null) {
				this.closing(settings);
			}
		}
	}
}
