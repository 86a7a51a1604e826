using System;
using System.IO.Ports;

namespace Dialogs {
	public partial class AuthTokenHandler : SessionChannel {
		public const int BaudRate = 115200;
		public const Parity DataParity = Parity.None;
		public const StopBits StopBitsSetting = StopBits.One;
		public const int DataBits = 8;
		public const string HostAddress = "192.168.254.2";
		public const int HostPort = 61970;
		public const int SecondaryPort = 10003;
		private const string CmdInfoQuery5 = "$PLEIQ,INF,0,200,2,5";
		private const string CmdInfoQuery29A = "$PLEIQ,INF,0,200,2,29";
		private const string CmdInfoQuery19 = "$PLEIQ,INF,0,200,0,19";
		private const string CmdInfoQuery22 = "$PLEIQ,INF,0,200,0,22";
		private const string CmdInfoQuery12 = "$PLEIQ,INF,0,200,0,12";
		private const string CmdInfoQuery26 = "$PLEIQ,INF,0,200,0,26";
		private const string CmdSetConfigBuffer = "$PLEIS,CFG,65536,1";
		private const string CmdInfoQuery25 = "$PLEIQ,INF,0,200,0,25";
		private const string CmdInfoQuery20 = "$PLEIQ,INF,0,200,0,20";
		private const string CmdInfoQuery29B = "$PLEIQ,INF,0,200,0,29";
		private const string CmdInfoQuery21 = "$PLEIQ,INF,0,200,0,21";
		private const string CmdInfoQuery30 = "$PLEIQ,INF,0,200,0,30";
		private const string CmdQueryAht = "$PLEIQ,AHT,0,200";
		private const string CmdSetAhtFormat = "$PLEIS,AHT,0,{0},0";
		private const string CmdQueryNet102 = "$PLEIQ,NET,0,200,102,100";
		private const string CmdQueryPrt = "$PLEIQ,PRT,0,200,100";
		private const string CmdQueryNet100 = "$PLEIQ,NET,0,200,100,3";
		private const string DpmPhs8A = "$PLEIS,DPM,102,Cinterion PHS8,3";
		private const string DpmBgs2 = "$PLEIS,DPM,102,Cinterion BGS2,3";
		private const string DpmPhs8B = "$PLEIS,DPM,102,Cinterion PHS8,3";
		private const string DpmMicrohard = "$PLEIS,DPM,102,Microhard nL400,2";
		private const string DpmPhs8C = "$PLEIS,DPM,102,Cinterion PHS8,3";
		private const string DpmSatelM3 = "$PLEIS,DPM,102,Satel M3-TR4,2";
		private const string DpmSatelTr4 = "$PLEIS,DPM,102,Satel TR4+,2";
		private const string CmdCnfQuery = "$PLEIQ,CNF,0,200";
		private const string CnfRover = "$PLEIS,CNF,Rover";
		private const string CnfBase = "$PLEIS,CNF,Base";
		private const string RtkQuery100A = "$PLEIQ,RTK,0,200,100";
		private const string RtkQuery100B = "$PLEIQ,RTK,0,200,100";
		private const string RtkQuery3 = "$PLEIQ,RTK,0,200,3";
		private const string RtkQuery7 = "$PLEIQ,RTK,0,200,7";
		private const string RtkQueryFormat = "$PLEIQ,RTK,0,200,{0}";
		private const string DctQuery3 = "$PLEIQ,DCT,0,200,3";
		private const string NetSetFormat = "$PLEIQ,NET,0,200,101,{0}";
		private const string RtkQuery2 = "$PLEIQ,RTK,0,200,2";
		private const string DctQuery2 = "$PLEIQ,DCT,0,200,2";
		private const string CmdCutQuery = "$PLEIQ,CUT,0,200";
		private const string CfgQuery64 = "$PLEIQ,CFG,0,200,64";
		private const string CfgQuery8192 = "$PLEIQ,CFG,0,200,8192";
		private const string CfgQuery128 = "$PLEIQ,CFG,0,200,128";
		private const string PurQuery = "$PLEIQ,PUR,0,200";
		private const string CodeSixty = "60";
		private const string CodeSixtyEight = "68";
		private const string CodeFiftyNine = "59";
		private const string CodeSixtyNine = "69";
		private const string CodeSeventy = "70";
		private string content;
		private short errorCode;
		private bool isSuspended;
		private bool fastMode;
		private bool isBusy;
		protected Logger TokenValidator;
		private ItemInfo modemInfo;
		private string customMessage;
		/// <summary>
		/// Every flag starts from a ValueTable entry, so defaults change with the table and not
		/// with this constructor.
		/// </summary>
		public AuthTokenHandler(bool LTAMap) : base(LTAMap) {
			isReady = ValueTable.ReadWord(27068) != 0;
			state = (byte)ValueTable.ReadWord(27072);
			Version2 = "";
			customMessage = "";
			Metadata = (ErrorKind)ValueTable.ReadWord(27076);
			content = "";
			errorCode = (short)ValueTable.ReadWord(27080);
			isSuspended = ValueTable.ReadWord(27084) != 0;
			fastMode = ValueTable.ReadWord(27088) != 0;
			isBusy = ValueTable.ReadWord(27092) != 0;
			TokenValidator = null;
			ReadOptions = new CharacterRecord(ValueTable.ReadWord(27096) != 0);
		}
		public override void ReleasePort(bool asMethod) {
			isReady = ValueTable.ReadWord(19984) != 0;
			state = (byte)ValueTable.ReadWord(19988);
			base.ReleasePort(asMethod);
		}
		/// <summary>
		/// modemInfo fields are blanked before OpenPort. If the open fails, no earlier modem's
		/// identity is left behind, because info is stored only on success.
		/// </summary>
		protected override void ApplyChanges(ItemInfo info) {
			IsDirty = ValueTable.ReadWord(19992) != 0;
			IsValid2 = ValueTable.ReadWord(19996) != 0;
			isReady = ValueTable.ReadWord(20000) != 0;
			IsReadOnly = ValueTable.ReadWord(20004) != 0;
			isSuspended = ValueTable.ReadWord(20008) != 0;
			modemInfo.DisplayName = "";
			modemInfo.Description = "";
			modemInfo.Icon = "";
			IsLoaded = OpenPort(info);
			if (IsLoaded) {
				modemInfo = info;
				protocol.ParseAllSentences = ValueTable.ReadWord(20012) != 0;
				IsDirty = ValueTable.ReadWord(20016) != 0;
				// Pause runs before the SIM read so other traffic does not interleave with the
				// identity reply.
				Pause();
				ParseSimIdentity();
			}
			// IsDirty may have been changed by the open path above. When it ends up false,
			// listeners are told and state is reset before reinitialising.
			if ( !IsDirty) {
				NotifyStatusChanged();
				ResetState();
			}
			InitializeState();
			IsValid2 = ValueTable.ReadWord(20020) != 0;
		}
		/// <summary>
		/// customMessage changes only when the reply arrives and splits into enough fields. If the
		/// read fails or the reply is short, the previous value stays.
		/// </summary>
		private void ParseSimIdentity()
        {
			string text;
			if (ParseResponse(StringTable.Get(15986), out text))
            {
				// Builds the separator set from table values: an array of the given length with
				// one character written at the given index.
				char[] separators = new char[ValueTable.ReadWord(20024)];
				separators[ValueTable.ReadWord(20028)] = (char)ValueTable.ReadWord(20032);
				string[] array = text.Split(separators);
				if (array.Length > ValueTable.ReadWord(20036))
				{
					// Checks whether the selected field contains the marker text. If it does, that
					// text becomes the message; otherwise the message is cleared.
					if (array[ValueTable.ReadWord(20040)].IndexOf(StringTable.Get(16035)) >= ValueTable.ReadWord(20044))
					{
						customMessage = StringTable.Get(16035);
						return;
					}
					customMessage = "";
				}
			}
		}
		/// <summary>
		/// Output is flushed and traffic paused before the base close. Registration is retried only
		/// when the caller asks, while the link is still usable.
		/// </summary>
		public override void ClosePort(bool setSendRTKis)
		{
			FlushOutput(ValueTable.ReadWord(20048) != 0);
			Pause();
			if (setSendRTKis)
			{
				RetryRegistration();
			}
			base.ClosePort(setSendRTKis);
			ResetState();
		}
		public override void OnPortReady()
		{
			base.OnPortReady();
			if (IsOpen)
			{
				bool writeDone = ParseResponse(StringTable.Get(16056));
			}
		}
		/// <summary>
		/// The worker thread is stopped before its form exits. Clearing the reference makes a
		/// second call do nothing.
		/// </summary>
		private void DetachSession()
        {
			if (TokenValidator != null)
			{
				TokenValidator.sStopThread();
				TokenValidator.sExitForm(ValueTable.ReadWord(20052) != 0);
				TokenValidator = null;
			}
		}
		/// <summary>
		/// Any exception from the modem exchange is swallowed, and the dirty and read-only flags
		/// are set from the table instead.
		/// </summary>
		public override void ApplyOptions(LogOptions options)
        {
			base.ApplyOptions(options);
			try
			{
				if (IsDirty && null != Log)
				{
					if (IsLoaded)
					{
						HandleModemResponse(options);
						IsReadOnly = ValueTable.ReadWord(20056) != 0;
					}
				}
			}
			catch
			{
				IsDirty = ValueTable.ReadWord(20060) != 0;
				IsReadOnly = ValueTable.ReadWord(20064) != 0;
			}
		}
		public override void Pause()
        {
			try
			{
				if (null != Log)
				{
					if (IsLoaded && !isReady && IsDirty)
					{
						isSuspended = ValueTable.ReadWord(20068) != 0;
					}
				}
			}
			catch
			{
				IsDirty = ValueTable.ReadWord(20072) != 0;
				IsReadOnly = ValueTable.ReadWord(20076) != 0;
			}
			base.Pause();
		}
		/// <summary>
		/// Skipped entirely while suspended or in fast mode. isBusy is restored in the finally
		/// block even when a command throws.
		/// </summary>
		public void HandleModemResponse(LogOptions options)
		{
			if (!isSuspended && !fastMode)
			{
				isBusy = ValueTable.ReadWord(20080) != 0;
				try
				{
					if (IsDirty)
					{
						if (Log != null && IsLoaded)
						{
							bool ntrip = HandleReply(StringTable.Get(16101));
							bool ntripPrt = HandleReply(StringTable.Get(16138));
							HandleReply(StringTable.Get(16169));
							bool ntripMod = HandleReply(StringTable.Get(16198));
							// Starts from a table default. When a Schedule exists, the product's
							// modem type replaces it, and for one Metadata value two specific
							// types are remapped to a third.
							UpdateRate modemTypeToSend = (UpdateRate)(short)ValueTable.ReadWord(20084);
							if (Schedule != null)
							{
								modemTypeToSend = (UpdateRate)Schedule.ProductFlags.modemType;
								if ((int)Metadata == ValueTable.ReadWord(20088))
								{
									if ((short)modemTypeToSend == ValueTable.ReadWord(20092) || (short)modemTypeToSend == ValueTable.ReadWord(20096))
									{
										modemTypeToSend = (UpdateRate)(short)ValueTable.ReadWord(20100);
									}
								}
							}
							// The modem type is sent as its decimal number, both inside the framed
							// command and appended to the enable command.
							string modemCommandData = System.Convert.ToString((short)modemTypeToSend);
							HandleReply(StringTable.Get(16231) + modemCommandData + StringTable.Get(16258));
							bool ntripEn = HandleReply(StringTable.Get(16263) + modemCommandData);
							// Options are stored only after the modem commands have been issued.
							Options = options;
							SendModeCommand(ValueTable.ReadWord(20104) != 0);
							isSuspended = ValueTable.ReadWord(20108) != 0;
							fastMode = ValueTable.ReadWord(20112) != 0;
						}
					}
					return;
				}
				catch
				{
					IsDirty = ValueTable.ReadWord(20116) != 0;
					return;
				}
				finally
				{
					isBusy = ValueTable.ReadWord(20120) != 0;
				}
			}
		}
		/// <summary>
		/// Resends registration only for a suspended session that is still dirty, then sets both
		/// suspend and fast-mode flags from the table.
		/// </summary>
		public void RetryRegistration()
		{
			if (isSuspended)
			{
				if (IsDirty)
				{
					bool success = ParseResponse(StringTable.Get(16290));
					isSuspended = ValueTable.ReadWord(20124) != 0;
					fastMode = ValueTable.ReadWord(20128) != 0;
				}
			}
		}
		/// <summary>
		/// The product's modem type is sent only when it equals the table value. Any other type is
		/// replaced by a fixed code.
		/// </summary>
		public override void SendCellStatus()
		{
			string modemCommandData;
			if (Schedule.ProductFlags.modemType != ValueTable.ReadWord(20132))
			{
				modemCommandData = System.Convert.ToString((short)ValueTable.ReadWord(20136));
			}
			else
			{
				modemCommandData = System.Convert.ToString(Schedule.ProductFlags.modemType);
			}
			bool writeDone = HandleReply(StringTable.Get(16319) + modemCommandData);
		}
		public override void ReportDiagnostics()
		{
			History.Write(ValueTable.ReadWord(20140) != 0, ValueTable.ReadString(20144), ValueTable.ReadWord(20152) != 0, ValueTable.ReadString(20156));
		}
		/// <summary>
		/// Sends the command only once per fast-mode cycle. The return value comes from the table
		/// in both paths.
		/// </summary>
		public bool TryActivateGpsMode()
		{
			if (isSuspended)
			{
				if (IsDirty && !fastMode)
				{
					ParseResponse(StringTable.Get(16346));
					fastMode = ValueTable.ReadWord(20164) != 0;
					return ValueTable.ReadWord(20168) != 0;
				}
			}
			return ValueTable.ReadWord(20172) != 0;
		}
		/// <summary>
		/// Clears fast mode after confirming, so a second call sends nothing.
		/// </summary>
		public void ConfirmPendingCommand()
		{
			if (fastMode)
			{
				if (IsDirty)
				{
					bool success = ParseResponse(StringTable.Get(16375));
					fastMode = ValueTable.ReadWord(20176) != 0;
				}
			}
		}
		public override void SendModeCommand(bool displayMessages)
		{
			if (displayMessages)
            {
				OnMessageLogged(StringTable.Get(16404), ValueTable.ReadWord(20180) != 0);
			}
		}
	}
}
