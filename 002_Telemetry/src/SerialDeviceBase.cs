using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Media;
using MIRITIACommunication;
using System.Collections.Generic;
using MIRITIATopo;

namespace Telemetry
{
	public abstract class SerialDeviceBase
	{
		private string soundFolder;
		protected ILogSink Port;
		protected bool PortClosed;
		protected bool IsConnected;
		protected bool IsInitialized;
		private bool autoStart;
		protected bool RemoteEnabled;
		protected bool IsPaused;
		protected CorrectionFlags HandshakeMode;
		protected Navigator Transport;
		internal ExtendedProfile Config;
		protected string LabelText;
		protected string TagText;
		protected bool IsFrameMode;
		protected bool CanReceive;
		protected bool CanSend;
		protected bool TimeLimited;
		protected DateTime StartTime;
		protected DateTime ExpiryDate;
		protected bool TimingActive;
		protected bool Running;
		private DateTime timingStart;
		private DateTime elapsedStart;
		private short timeout;
		protected bool ActiveState;
		protected bool EnabledState;
		protected double LevelValue;
		protected bool Locked;
		protected bool Hidden;
		internal DataRecorder Recorder;
		private string message;
		private bool silenced;
		public static string[] SoundFiles;

		protected abstract void ApplyState();

		public SerialDeviceBase(ExtendedProfile profile, ControlOptions options)
		{
			this.soundFolder = StringTable.GetString(9327);
			InitSoundFiles();
			this.Config = profile;
			this.IsConnected = DataReader.ReadInt(4164) != 0;
			this.IsInitialized = DataReader.ReadInt(4168) != 0;
			this.autoStart = DataReader.ReadInt(4172) != 0;
			this.RemoteEnabled = DataReader.ReadInt(4176) != 0;
			this.IsPaused = DataReader.ReadInt(4180) != 0;
			this.HandshakeMode = (CorrectionFlags)DataReader.ReadInt(4184);
			this.Transport = new Navigator(options);
			this.Port = null;
			this.LabelText = "";
			this.TagText = "";
			this.IsFrameMode = DataReader.ReadInt(4188) != 0;
			this.CanReceive = DataReader.ReadInt(4192) != 0;
			this.CanSend = DataReader.ReadInt(4196) != 0;
			this.TimingActive = DataReader.ReadInt(4200) != 0;
			this.Running = DataReader.ReadInt(4204) != 0;
			this.timeout = (short)DataReader.ReadInt(4208);
			this.TimeLimited = DataReader.ReadInt(4212) != 0;
			this.StartTime = DateTime.Now;
			this.ExpiryDate = default(DateTime);
			this.DataReceived = null;
			this.ActiveState = DataReader.ReadInt(4216) != 0;
			this.EnabledState = DataReader.ReadInt(4220) != 0;
			this.LevelValue = DataReader.ReadDouble(4224);
			this.Locked = DataReader.ReadInt(4232) != 0;
			this.Hidden = DataReader.ReadInt(4236) != 0;
			this.silenced = DataReader.ReadInt(4240) != 0;
			this.Recorder = null;
		}

		public static string DefaultTitle = StringTable.GetString(9340);

		protected event SessionToken DataReceived;

		public event ReceiverHandler TextTransmitted;

		public event CompletionHandler Stopped;

		public event CompletionHandler Started;

		public event CompletionHandler Succeeded;

		public event CompletionHandler Failed;

		public event QualityHandler ModeChanged;

		public event ResultHandler StatusChanged;

		public event ProgressHandler ValueReceived;

		public event StopHandler Completed;

		public event LogMessageHandler MessageArrived;

		public event Rtcm1021Received PositionReceived;

		public event Rtcm1023Handler ReadingReceived;

		public event Rtcm1025Handler FrameReceived;

		public event EventHandler Refreshed;

		public event SentenceReceived ErrorRaised;

		~SerialDeviceBase()
		{
			this.Release(DataReader.ReadInt(2208) != 0);
		}

		public bool IsSilenced
		{
			get
			{
				return this.silenced;
			}
			set
			{
				this.silenced = value;
			}
		}

		public virtual void Release(bool disposing)
		{
			if (this.Port != null)
			{
				this.Port.Close();
				this.Port.Dispose(disposing);
				this.Port = null;
				this.PortClosed = (DataReader.ReadInt(2212) != 0);
			}
		}

		public virtual bool CanOpen()
		{
			return DataReader.ReadInt(2216) != 0;
		}

		public bool IsActive
		{
			get
			{
				return this.ActiveState;
			}
		}

		public virtual bool IsEnabled
		{
			get
			{
				return this.EnabledState;
			}
			set
			{
				this.EnabledState = value;
			}
		}

		public bool ReceiveAllowed
		{
			set
			{
				this.CanReceive = value;
			}
		}

		public bool SendAllowed
		{
			set
			{
				this.CanSend = value;
			}
		}

		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

		public virtual bool CanContinue()
		{
			return DataReader.ReadInt(2220) != 0;
		}

		private void OnSimulatedPosition(object sender, double x, double y, double z, int status, short count, short tier, float velocityX, float velocityY)
		{
			this.Transport.Bounds.TrackedCount = count;
			this.Transport.VelocityX = velocityX;
			this.Transport.VelocityY = velocityY;
			this.SetLimit(count);
			this.SetFixType((SentenceType)status, tier);
			this.ConfigureTracking(x, y, z);
		}

		protected bool TryOpen()
		{
			bool opened = DataReader.ReadInt(2224) != 0;
			if (this.Port != null)
			{
				if (this.Port.IsOpen)
				{
					this.Port.Close();
				}
			}
			else
			{
				this.Port = new ILogSink(this.CanReceive);
			}
			switch ((int)this.Config.Identity.ConnectionType - DataReader.ReadInt(2228))
			{
			case 0:
				opened = this.Port.Open(this.Config.Identity.PortName, this.Config.Identity.BaudRate, (Parity)(int)this.Config.Identity.Parity, (int)this.Config.Identity.DataBits, (StopBits)(int)this.Config.Identity.StopBits);
				break;
			case 1:
				opened = this.Port.Open(this.Config.Identity.Host, this.Config.Identity.TcpPort, this.Config.Identity.Address, (byte)DataReader.ReadInt(2232));
				break;
			case 2:
				opened = this.Port.Open(this.Config.Identity.DeviceAddress, (int)this.Config.Options.Channel);
				break;
			case 6:
				this.IsFrameMode = (DataReader.ReadInt(2236) != 0);
				opened = this.Port.Open(this.Config.Identity.Host, this.Config.Identity.TcpPort);
				break;
			case 7:
				opened = this.Port.Open(new PositionSimulator.PositionCallback(this.OnSimulatedPosition), this.message, (byte)DataReader.ReadInt(2240), DataReader.ReadInt(2244) != 0);
				if (opened && this.Transport != null)
				{
					this.Transport.Updated -= new ShutdownHandler(this.OnNavigatorUpdated);
					this.Transport.Updated += new ShutdownHandler(this.OnNavigatorUpdated);
				}
				break;
			}
			if (this.Port != null)
			{
				this.Port.DataReceived -= new SessionToken(this.OnDataReceived);
				this.Port.DataFiltering -= new ProgressHandler2(this.FilterData);
				this.Port.ErrorOccurred -= new ErrorHandler(this.OnError);
				this.Port.DataReceived += new SessionToken(this.OnDataReceived);
				this.Port.DataFiltering += new ProgressHandler2(this.FilterData);
				this.Port.ErrorOccurred += new ErrorHandler(this.OnError);
				if (opened)
				{
					opened = this.CanContinue();
					if (!opened)
					{
						if (this.Transport != null)
						{
							this.Transport.Updated -= new ShutdownHandler(this.OnNavigatorUpdated);
						}
						this.Port.DataReceived -= new SessionToken(this.OnDataReceived);
						this.Port.DataFiltering -= new ProgressHandler2(this.FilterData);
						this.Port.ErrorOccurred -= new ErrorHandler(this.OnError);
						this.Port.Close();
					}
				}
			}
			return opened;
		}

		private void OnNavigatorUpdated()
		{
			if (this.Port.Caster != null && this.Port.Caster.Client != null && this.Port.Caster.Client.IsConnected)
			{
				GeoPoint position;
				if (this.Transport.TryGetPosition(out position))
				{
					this.Port.Caster.Client.SendPosition(Encoding.ASCII.GetBytes(this.message), position.Latitude, position.Longitude, position.Height, (int)this.Transport.Status, this.Transport.Bounds.UsedCount, this.Transport.Tier, this.Transport.VelocityX, this.Transport.VelocityY);
				}
			}
		}

		public void SetEnabled(bool enabled)
		{
			this.autoStart = enabled;
			this.ApplyState();
		}

		public void Initialize()
		{
			if (this.Transport != null)
			{
				this.Transport.HeadingChanged += new AntennaHeightHandler(this.OnUsageReported);
			}
			if (this.IsConnected && this.autoStart)
			{
				this.ResetConnection();
				this.OnReady();
			}
			this.autoStart = (DataReader.ReadInt(2248) != 0);
		}

		public virtual void Shutdown(bool force)
		{
			this.StopRecording();
			if (this.Transport != null)
			{
				this.Transport.HeadingChanged -= new AntennaHeightHandler(this.OnUsageReported);
			}
			if (this.Port != null)
			{
				this.Port.DataReceived -= new SessionToken(this.OnDataReceived);
				this.Port.DataFiltering -= new ProgressHandler2(this.FilterData);
				this.Port.ErrorOccurred -= new ErrorHandler(this.OnError);
				this.Port.Close();
			}
			this.PortClosed = (DataReader.ReadInt(2252) != 0);
		}

		public virtual void OnClosed()
		{
		}

		public void Transmit(string text)
		{
			this.PlaySound(StringTable.GetString(2934));
			if (this.IsConnected && this.TextTransmitted != null)
			{
				this.TextTransmitted(text);
			}
			this.IsConnected = (DataReader.ReadInt(2256) != 0);
		}

		private void PlaySound(string fileName)
		{
			string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), this.soundFolder);
			path = Path.Combine(path, fileName);
			if (File.Exists(path))
			{
				SoundPlayer soundPlayer = new SoundPlayer(path);
				soundPlayer.Play();
			}
		}

		public void Halt()
		{
			this.PlaySound(StringTable.GetString(2957));
			if (this.IsConnected)
			{
				if (this.Stopped != null)
				{
					this.Stopped();
				}
			}
			this.IsConnected = (DataReader.ReadInt(2260) != 0);
			this.ResetConnection();
		}

		internal void RaiseStarted()
		{
			this.PlaySound(StringTable.GetString(2986));
			if (this.Started != null)
			{
				this.Started();
			}
		}

		internal void RaiseResult(bool success)
		{
			if (success)
			{
				this.PlaySound(StringTable.GetString(3017));
				if (this.Succeeded != null)
				{
					this.Succeeded();
					return;
				}
			}
			else
			{
				this.PlaySound(StringTable.GetString(3052));
				if (this.Failed != null)
				{
					this.Failed();
				}
			}
		}

		internal void RaiseCompleted()
		{
			if (this.Completed != null)
			{
				this.Completed();
			}
		}

		internal void RaiseMessageArrived(string text)
		{
			if (this.MessageArrived != null)
			{
				this.MessageArrived(text);
			}
		}

		protected void ResetConnection()
		{
			if (this.Transport != null)
			{
				this.Transport.Reset();
			}
		}

		public virtual bool CanStart(bool force)
		{
			return DataReader.ReadInt(2264) != 0;
		}

		public virtual bool CanStop()
		{
			return DataReader.ReadInt(2268) != 0;
		}

		public virtual void OnOpen()
		{
		}

		public virtual void OnPacket(ProfileHeader header)
		{
		}

		internal void RaiseRefreshed()
		{
			if (this.Refreshed != null)
			{
				this.Refreshed(this, null);
			}
		}

		public bool IsPortOpen
		{
			get
			{
				if (this.IsConnected)
				{
					return this.Port.IsOpen;
				}
				return DataReader.ReadInt(2272) != 0;
			}
		}

		public bool IsReady
		{
			get
			{
				return this.IsInitialized;
			}
		}

		public virtual bool HasData()
		{
			return DataReader.ReadInt(2276) != 0;
		}

		public Navigator Connection
		{
			get
			{
				return this.Transport;
			}
		}

		public ExtendedProfile Options
		{
			get
			{
				return this.Config;
			}
		}

		public virtual void OnReady()
		{
		}

		public virtual bool TryCheck(string name, double value, GeoPoint position, string code, out bool handled)
		{
			handled = (DataReader.ReadInt(2280) != 0);
			return DataReader.ReadInt(2284) != 0;
		}

		public virtual bool ReadRecords(bool refresh, List<ContactDetails> records, bool append)
		{
			return DataReader.ReadInt(2288) != 0;
		}

		public virtual void OnUpdate()
		{
		}

		internal void RaiseValue(int value)
		{
			if (this.ValueReceived != null)
			{
				this.ValueReceived(value);
			}
		}

		protected virtual void OnDataReceived(byte[] data, int length)
		{
			if (this.DataReceived != null)
			{
				this.DataReceived(data, length);
			}
		}

		protected virtual bool FilterData(byte[] data, int length)
		{
			return DataReader.ReadInt(2292) != 0;
		}

		protected virtual void OnError()
		{
		}

		protected virtual void OnEvent(object sender, EventArgs e)
		{
		}

		public virtual bool CanExecute()
		{
			return DataReader.ReadInt(2296) != 0;
		}

		public virtual void OnStarted()
		{
		}

		public virtual void OnModeChanged(CorrectionFlags flags)
		{
		}

		public virtual void OnStatusChanged(bool state)
		{
		}

		public virtual void SetDtr(bool state)
		{
		}

		public virtual string GetStatus()
		{
			return "";
		}

		public virtual void OnHandshakeChanged(CorrectionFlags flags)
		{
		}

		public virtual void OnPaused()
		{
		}

		public virtual void OnResumed()
		{
		}

		public virtual CorrectionFlags Handshake
		{
			get
			{
				return this.HandshakeMode;
			}
		}

		public virtual void OnRefresh()
		{
		}

		public virtual bool IsRemote
		{
			get
			{
				return this.RemoteEnabled;
			}
		}

		public bool IsTrialValid()
		{
			if (this.TimeLimited)
			{
				if (this.CheckTrial())
				{
					return this.StartTime.Subtract(this.ExpiryDate).Days < DataReader.ReadInt(2300);
				}
				return DataReader.ReadInt(2304) != 0;
			}
			return DataReader.ReadInt(2308) != 0;
		}

		public virtual bool CheckTrial()
		{
			this.ExpiryDate = default(DateTime);
			return DataReader.ReadInt(2312) != 0;
		}

		protected virtual void ResetTrial()
		{
			this.TimeLimited = (DataReader.ReadInt(2316) != 0);
			this.StartTime = DateTime.Now;
		}

		protected virtual bool ValidateKey(string key)
		{
			return DataReader.ReadInt(2320) != 0;
		}

		public void CheckLicense(out bool expired)
		{
			expired = (DataReader.ReadInt(2324) != 0);
			if (this.IsConnected)
			{
				this.ResetTrial();
			}
		}

		public bool IsTimeLimited
		{
			get
			{
				return this.TimeLimited;
			}
		}

		public DateTime TrialStart
		{
			get
			{
				return this.StartTime;
			}
		}

		protected virtual void OnUsageReported(double value)
		{
			this.OnUsage(value);
		}

		protected void ResetTransport()
		{
			this.Transport.SetHasFix();
		}

		protected void ConfigureTracking(double x, double y, double z)
		{
			this.Transport.Advance(x, y, z, new ResultHandler(this.OnFixResult));
		}

		private void OnFixResult(bool success)
		{
			if (this.StatusChanged != null)
			{
				this.StatusChanged(success);
			}
			if (success)
			{
				this.PlaySound(StringTable.GetString(3089));
				return;
			}
			this.PlaySound(StringTable.GetString(3116));
		}

		protected void RaisePosition(PulseSettings settings)
		{
			if (this.PositionReceived != null)
			{
				this.PositionReceived(settings);
			}
		}

		public void RaiseReading(WaveformData reading)
		{
			if (this.ReadingReceived != null)
			{
				this.ReadingReceived(reading);
			}
		}

		public void RaiseFrame(ProjectInfo frame)
		{
			if (this.FrameReceived != null)
			{
				this.FrameReceived(frame);
			}
		}

		protected void ConfigureLink(bool hasFirst, double first, bool hasSecond, double second)
		{
			this.Transport.UpdateFix(hasFirst, first, hasSecond, second);
		}

		public virtual bool TryReadRecord(out GeoPoint position, out bool valid, out PosXyz xyz)
		{
			valid = (DataReader.ReadInt(2332) != 0);
			position = default(GeoPoint);
			xyz = default(PosXyz);
			return DataReader.ReadInt(2336) != 0;
		}

		public virtual void OnUsage(double value)
		{
		}

		public FixQuality Device
		{
			get
			{
				return this.Config.History.Device;
			}
		}

		protected void SetTimestamp(DateTime timestamp)
		{
			this.Transport.Timestamp = timestamp;
		}

		protected void SetSpeed(float value)
		{
			this.Transport.MinX = value;
		}

		protected void SetHeading(float value)
		{
			this.Transport.MinY = value;
		}

		protected void SetAltitude(float value)
		{
			this.Transport.MaxX = value;
		}

		protected void SetAccuracy(float value)
		{
			this.Transport.MaxY = value;
		}

		protected void SetFixType(SentenceType status, short tier)
		{
			if (this.Transport.Status != status)
			{
				this.Transport.Status = status;
				if ((int)status == DataReader.ReadInt(2340))
				{
					this.PlaySound(StringTable.GetString(3145));
				}
				else if ((int)status == DataReader.ReadInt(2344))
				{
					this.PlaySound(StringTable.GetString(3170));
				}
				else if ((int)status == DataReader.ReadInt(2348))
				{
					this.PlaySound(StringTable.GetString(3195));
				}
				else if ((int)status == DataReader.ReadInt(2352))
				{
					this.PlaySound(StringTable.GetString(3218));
				}
				if (this.ModeChanged != null)
				{
					this.ModeChanged(status);
				}
			}
			this.Transport.Tier = tier;
		}

		protected void SetSatellites(short value)
		{
			this.Transport.Phase = value;
		}

		protected void SetDeviceName(string name)
		{
			this.Transport.Name = name;
		}

		protected void SetFormat(GeoPoint position)
		{
			this.Transport.Position = position;
		}

		protected void SetBounds(float roll, float yaw, float velocityX, float velocityY)
		{
			this.Transport.Roll = roll;
			this.Transport.Yaw = yaw;
			this.Transport.VelocityX = velocityX;
			this.Transport.VelocityY = velocityY;
		}

		protected void SetRegion(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
		{
			this.Transport.SetBounds(minX, minY, minZ, maxX, maxY, maxZ);
		}

		protected void SetCounters(int sensorCount, int pageCount)
		{
			this.Transport.SensorCount = sensorCount;
			this.Transport.PageCount = pageCount;
		}

		protected void SetRetries(int errorCount)
		{
			this.Transport.ErrorCount = errorCount;
		}

		protected void SetRate(GnssSystem system)
		{
			this.Transport.Bounds.SetRate(system);
		}

		protected void SetFilter(GnssSystem system)
		{
			this.Transport.Bounds.SetFilter(system);
		}

		protected void ConfigureChannel(GnssSystem system, int channel, bool enabled, double first, double second, int mode)
		{
			this.Transport.Bounds.ConfigureChannel(system, channel, enabled, first, second, mode);
		}

		protected void SetLimit(short limit)
		{
			this.Transport.Bounds.Limit = limit;
		}

		public virtual bool HasPending()
		{
			return DataReader.ReadInt(2360) != 0;
		}

		public virtual string GetVersion()
		{
			return "";
		}

		public virtual bool IsVerified
		{
			get
			{
				return DataReader.ReadInt(2364) != 0;
			}
		}

		public virtual void Register(string name, DateTime start, short limit)
		{
			this.elapsedStart = start;
			this.timeout = limit;
			this.TimingActive = (DataReader.ReadInt(2368) != 0);
			this.Running = (DataReader.ReadInt(2372) != 0);
		}

		public DateTime ElapsedStart
		{
			get
			{
				return this.elapsedStart;
			}
			set
			{
				this.elapsedStart = value;
			}
		}

		public short Timeout
		{
			get
			{
				return this.timeout;
			}
			set
			{
				this.timeout = value;
			}
		}

		public virtual void OnTimeoutChanged(short value)
		{
		}

		public virtual void TryStart(bool force, string name, out bool handled)
		{
			handled = (DataReader.ReadInt(2376) != 0);
			this.TimingActive = (DataReader.ReadInt(2380) != 0);
			this.timingStart = DateTime.Now;
		}

		public virtual void ResetTiming()
		{
			this.TimingActive = (DataReader.ReadInt(2384) != 0);
		}

		public virtual bool BeginTiming(string name, short limit, double value)
		{
			this.Running = (DataReader.ReadInt(2388) != 0);
			this.elapsedStart = DateTime.Now;
			this.timeout = limit;
			return DataReader.ReadInt(2392) != 0;
		}

		public virtual void SetRunning(string name, double value)
		{
			this.Running = (DataReader.ReadInt(2396) != 0);
		}

		public virtual void StopRunning()
		{
			this.Running = (DataReader.ReadInt(2400) != 0);
		}

		public virtual bool IsTiming
		{
			get
			{
				return this.TimingActive;
			}
		}

		public virtual bool IsRunning
		{
			get
			{
				return this.Running;
			}
		}

		public string GetElapsedText()
		{
			if (this.Running)
			{
				TimeSpan timeSpan = DateTime.Now.Subtract(this.elapsedStart);
				return new DateTime(timeSpan.Ticks).ToString(StringTable.GetString(3241));
			}
			return "";
		}

		public string GetTimingText()
		{
			if (this.TimingActive)
			{
				TimeSpan timeSpan = DateTime.Now.Subtract(this.timingStart);
				return new DateTime(timeSpan.Ticks).ToString(StringTable.GetString(3241));
			}
			return "";
		}

		public int GetElapsedSeconds()
		{
			if (this.Running)
			{
				TimeSpan timeSpan = DateTime.Now.Subtract(this.elapsedStart);
				return (int)timeSpan.TotalSeconds;
			}
			return DataReader.ReadInt(2404);
		}

		public bool IsTimeout()
		{
			if (this.Running)
			{
				if (this.timeout > DataReader.ReadInt(2408))
				{
					return this.GetElapsedSeconds() > this.timeout;
				}
				return DataReader.ReadInt(2412) != 0;
			}
			return DataReader.ReadInt(2416) != 0;
		}

		public virtual void LoadRecords(ArrayList records, bool append)
		{
		}

		public virtual bool Matches(string name, bool append)
		{
			return DataReader.ReadInt(2420) != 0;
		}

		public virtual bool TryMatch(string name, string value, bool append)
		{
			return DataReader.ReadInt(2424) != 0;
		}

		public virtual bool TryGetRange(out long first, out long last)
		{
			first = DataReader.ReadInt(2428);
			last = DataReader.ReadInt(2432);
			return DataReader.ReadInt(2436) != 0;
		}

		public static void ParseLine(List<ContactDetails> records, string line)
		{
			line = line.Trim();
			if (line.IndexOf(StringTable.GetString(3258)) == 0)
			{
				char[] separators = new char[DataReader.ReadInt(2440)];
				separators[DataReader.ReadInt(2444)] = (char)DataReader.ReadInt(2448);
				string[] fields = line.Split(separators);
				if (fields.Length > DataReader.ReadInt(2452))
				{
					SerialDeviceBase.AddRecord(records, fields[DataReader.ReadInt(2456)], fields[DataReader.ReadInt(2460)], fields[DataReader.ReadInt(2464)], fields[DataReader.ReadInt(2468)], fields[DataReader.ReadInt(2472)]);
				}
			}
		}

		public static void AddRecord(List<ContactDetails> records, string title, string firstName, string emailCode, string lastName, string phoneCode)
		{
			ContactDetails record = new ContactDetails();
			record.Title = title;
			record.FirstName = firstName;
			record.FirstName = record.FirstName.Trim().Replace(StringTable.GetString(3267), "");
			if (emailCode == StringTable.GetString(1988))
			{
				record.Email = StringTable.GetString(3270);
			}
			else if (emailCode == StringTable.GetString(530))
			{
				record.Email = StringTable.GetString(3279);
			}
			else if (emailCode == StringTable.GetString(3292))
			{
				record.Email = StringTable.GetString(3295);
			}
			else
			{
				record.Email = "";
			}
			record.LastName = lastName;
			if (phoneCode == StringTable.GetString(1988))
			{
				record.Phone = StringTable.GetString(3318);
			}
			else if (phoneCode == StringTable.GetString(530))
			{
				record.Phone = StringTable.GetString(3347);
			}
			else
			{
				record.Phone = "";
			}
			records.Add(record);
		}

		public string Tag
		{
			get
			{
				return this.TagText;
			}
		}

		public string Label
		{
			get
			{
				return this.LabelText;
			}
		}

		public virtual bool IsBusy
		{
			get
			{
				return DataReader.ReadInt(2476) != 0;
			}
		}

		public virtual void OnIdle()
		{
		}

		public ReceiverState GetSettings()
		{
			return this.Config.Kind;
		}

		public string BuildAddress()
		{
			if ((int)this.Config.History.Device == DataReader.ReadInt(2480) || (int)this.Config.History.Device == DataReader.ReadInt(2484))
			{
				return StringTable.GetString(3386) + this.Config.History.Name + LicenseFiles.DefaultTitle;
			}
			return "";
		}

		public virtual void OnSleep()
		{
		}

		public virtual void SetSleep(bool sleep)
		{
		}

		public virtual void SetLocked(bool locked)
		{
		}

		public virtual bool IsLocked
		{
			get
			{
				return this.Locked;
			}
		}

		public virtual bool IsHidden
		{
			get
			{
				return this.Hidden;
			}
		}

		public virtual void OnVisibilityChanged(bool visible)
		{
		}

		public virtual void OnLockChanged(bool locked)
		{
		}

		public virtual void OnFocusChanged(bool focused)
		{
		}

		public virtual void OnCountChanged(int count)
		{
		}

		public virtual void OnLevelChanged(int level)
		{
		}

		public virtual void GetPending(out string name, out bool hasPosition, out GeoPoint position)
		{
			name = this.Transport.Name;
			position = this.Transport.Position;
			GeoPoint current = this.Transport.Position;
			int flag;
			if (current.Latitude == DataReader.ReadDouble(2488))
			{
				current = this.Transport.Position;
				flag = (((current.Longitude == DataReader.ReadDouble(2496)) ? 1 : 0) == DataReader.ReadInt(2504)) ? 1 : 0;
			}
			else
			{
				flag = DataReader.ReadInt(2508);
			}
			hasPosition = (flag != 0);
		}

		public virtual bool ReadLines(List<string> lines)
		{
			lines.Clear();
			return DataReader.ReadInt(2512) != 0;
		}

		public virtual bool ReadNames(List<string> names)
		{
			names.Clear();
			return DataReader.ReadInt(2516) != 0;
		}

		public virtual void OnRefreshing()
		{
		}

		public virtual void OnFlushing()
		{
		}

		public virtual bool TryReadFlags(out bool enabled, out byte first, out byte second, out byte third)
		{
			enabled = (DataReader.ReadInt(2520) != 0);
			first = (byte)DataReader.ReadInt(2524);
			second = (byte)DataReader.ReadInt(2528);
			third = (byte)DataReader.ReadInt(2532);
			return DataReader.ReadInt(2536) != 0;
		}

		public virtual short Retries
		{
			get
			{
				return (short)DataReader.ReadInt(2540);
			}
		}

		public virtual void OnCleared()
		{
		}

		public virtual string GetDescription()
		{
			return "";
		}

		public double Level
		{
			get
			{
				return this.LevelValue;
			}
			set
			{
				this.LevelValue = value;
			}
		}

		public void Log(string text)
		{
			this.Port.WriteLog(StringTable.GetString(3411) + text);
		}

		protected void ParseFrames(byte[] buffer)
		{
			if (buffer.Length != 0)
			{
				if (buffer[DataReader.ReadInt(2544)] == DataReader.ReadInt(2548))
				{
					BitArray bits = BitReader.ToBitArray(buffer, DataReader.ReadInt(2552), buffer.Length);
					int bitPosition = DataReader.ReadInt(2556);
					int bytePosition = DataReader.ReadInt(2560);
					while (bitPosition < bits.Length)
					{
						int length = BitReader.ReadUnsigned(bits, bitPosition + DataReader.ReadInt(2564) + DataReader.ReadInt(2568), DataReader.ReadInt(2572));
						int messageType = BitReader.ReadUnsigned(bits, bitPosition + DataReader.ReadInt(2576) + DataReader.ReadInt(2580) + DataReader.ReadInt(2584), DataReader.ReadInt(2588));
						if (bytePosition + DataReader.ReadInt(2676) + length + DataReader.ReadInt(2680) > buffer.Length)
						{
							break;
						}
						if (messageType == DataReader.ReadInt(2592))
						{
							int size = DataReader.ReadInt(2596) + length + DataReader.ReadInt(2600);
							byte[] frame = new byte[size];
							Array.Copy(buffer, bytePosition, frame, DataReader.ReadInt(2604), DataReader.ReadInt(2608) + length + DataReader.ReadInt(2612));
							PulseSettings settings;
							if (this.TryParsePosition(frame, out settings, DataReader.ReadInt(2616) != 0))
							{
								this.RaisePosition(settings);
							}
						}
						else if (messageType == DataReader.ReadInt(2620))
						{
							int size2 = DataReader.ReadInt(2624) + length + DataReader.ReadInt(2628);
							byte[] frame2 = new byte[size2];
							Array.Copy(buffer, bytePosition, frame2, DataReader.ReadInt(2632), DataReader.ReadInt(2636) + length + DataReader.ReadInt(2640));
							WaveformData reading;
							if (this.TryParseReading(frame2, out reading, DataReader.ReadInt(2644) != 0))
							{
								this.RaiseReading(reading);
							}
						}
						else if (messageType == DataReader.ReadInt(2648))
						{
							int size3 = DataReader.ReadInt(2652) + length + DataReader.ReadInt(2656);
							byte[] frame3 = new byte[size3];
							Array.Copy(buffer, bytePosition, frame3, DataReader.ReadInt(2660), DataReader.ReadInt(2664) + length + DataReader.ReadInt(2668));
							ProjectInfo info;
							if (this.TryParseFrame(frame3, out info, DataReader.ReadInt(2672) != 0))
							{
								this.RaiseFrame(info);
							}
						}
						bytePosition += DataReader.ReadInt(2676) + length + DataReader.ReadInt(2680);
						bitPosition += (DataReader.ReadInt(2684) + length + DataReader.ReadInt(2688)) * DataReader.ReadInt(2692);
					}
				}
			}
		}

		protected bool TryParsePosition(byte[] buffer, out PulseSettings settings, bool skipHeader)
		{
			settings = default(PulseSettings);
			settings.Read();
			int position;
			bool valid;
			if (skipHeader)
			{
				position = DataReader.ReadInt(2696);
				valid = ((byte)DataReader.ReadInt(2700) != 0);
			}
			else
			{
				valid = ((byte)((buffer.Length <= DataReader.ReadInt(2704)) ? DataReader.ReadInt(2716) : ((buffer[DataReader.ReadInt(2708)] == DataReader.ReadInt(2712)) ? 1 : 0)) != 0);
				position = DataReader.ReadInt(2720);
			}
			if (valid)
			{
				BitArray bits = BitReader.ToBitArray(buffer, DataReader.ReadInt(2724), buffer.Length);
				int sourceLength = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2728));
				position = position + DataReader.ReadInt(2732) + sourceLength * DataReader.ReadInt(2736);
				int targetLength = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2740));
				position = position + DataReader.ReadInt(2744) + targetLength * DataReader.ReadInt(2748);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2752));
				position += DataReader.ReadInt(2756);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2760));
				position += DataReader.ReadInt(2764);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2768));
				position += DataReader.ReadInt(2772);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2776));
				position += DataReader.ReadInt(2780);
				settings.Repeat = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2784));
				position += DataReader.ReadInt(2788);
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(2792));
				position += DataReader.ReadInt(2796);
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(2800));
				position += DataReader.ReadInt(2804);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2808));
				position += DataReader.ReadInt(2812);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(2816));
				position += DataReader.ReadInt(2820);
				int frequency = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2824));
				settings.Frequency = -frequency / DataReader.ReadDouble(2828);
				position += DataReader.ReadInt(2836);
				int amplitude = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2840));
				settings.Amplitude = -amplitude / DataReader.ReadDouble(2844);
				position += DataReader.ReadInt(2852);
				int offset = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2856));
				settings.Offset = -offset / DataReader.ReadDouble(2860);
				position += DataReader.ReadInt(2868);
				int duration = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2872));
				settings.Duration = duration / DataReader.ReadDouble(2876);
				position += DataReader.ReadInt(2884);
				int delay = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2888));
				settings.Delay = delay / DataReader.ReadDouble(2892);
				position += DataReader.ReadInt(2900);
				int width = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2904));
				settings.Width = width / DataReader.ReadDouble(2908);
				position += DataReader.ReadInt(2916);
				int threshold = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2920));
				settings.Threshold = -threshold / DataReader.ReadDouble(2924);
				position += DataReader.ReadInt(2932);
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(2936));
				position += DataReader.ReadInt(2948);
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(2952));
				position += DataReader.ReadInt(2964);
				int gain = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2968));
				settings.Gain = gain / DataReader.ReadDouble(2972) + DataReader.ReadDouble(2980);
				position += DataReader.ReadInt(2988);
				double reference = BitReader.ReadSigned(bits, position, DataReader.ReadInt(2992)) / DataReader.ReadDouble(2996) + DataReader.ReadDouble(3004);
				position += DataReader.ReadInt(3012);
				settings.Phase = DataReader.ReadDouble(3016) / ((settings.Gain - reference) / settings.Gain);
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(3024));
				BitReader.ReadSigned(bits, position, DataReader.ReadInt(3028));
				this.Port.WriteLog(StringTable.GetString(3418));
				this.Port.WriteLog(StringTable.GetString(3437) + settings.Frequency.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3459) + settings.Amplitude.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3476) + settings.Offset.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3493) + settings.Duration.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3506) + settings.Delay.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3519) + settings.Width.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3532) + settings.Threshold.ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3547) + settings.Repeat.ToString());
				return DataReader.ReadInt(3032) != 0;
			}
			return DataReader.ReadInt(3036) != 0;
		}

		protected bool TryParseReading(byte[] buffer, out WaveformData reading, bool skipHeader)
		{
			bool result = DataReader.ReadInt(3040) != 0;
			reading = default(WaveformData);
			reading.Read();
			int position;
			bool valid;
			if (skipHeader)
			{
				position = DataReader.ReadInt(3044);
				valid = ((byte)DataReader.ReadInt(3048) != 0);
			}
			else
			{
				valid = ((byte)((buffer.Length <= DataReader.ReadInt(3052)) ? DataReader.ReadInt(3064) : ((buffer[DataReader.ReadInt(3056)] == DataReader.ReadInt(3060)) ? 1 : 0)) != 0);
				position = DataReader.ReadInt(3068);
			}
			if (valid)
			{
				BitArray bits = BitReader.ToBitArray(buffer, DataReader.ReadInt(3072), buffer.Length);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3076));
				position += DataReader.ReadInt(3080);
				reading.Enabled = bits[position];
				position += DataReader.ReadInt(3084);
				reading.Inverted = bits[position];
				position += DataReader.ReadInt(3088);
				int value = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3092));
				reading.StartLevel = value / DataReader.ReadDouble(3096);
				position += DataReader.ReadInt(3104);
				value = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3108));
				reading.EndLevel = value / DataReader.ReadDouble(3112);
				position += DataReader.ReadInt(3120);
				value = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3124));
				reading.Scale = value / DataReader.ReadFloat(3128);
				position += DataReader.ReadInt(3132);
				value = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3136));
				reading.Bias = value / DataReader.ReadFloat(3140);
				position += DataReader.ReadInt(3144);
				value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3148));
				reading.Minimum = value / DataReader.ReadFloat(3152);
				position += DataReader.ReadInt(3156);
				value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3160));
				reading.Maximum = value / DataReader.ReadFloat(3164);
				position += DataReader.ReadInt(3168);
				value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3172));
				reading.Step = value / DataReader.ReadFloat(3176);
				position += DataReader.ReadInt(3180);
				if (reading.Bias > DataReader.ReadFloat(3184) && reading.Scale > DataReader.ReadFloat(3188) && (reading.Enabled || reading.Inverted))
				{
					for (int sample = DataReader.ReadInt(3192); sample < DataReader.ReadInt(3236); sample += DataReader.ReadInt(3232))
					{
						value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3196));
						reading.Samples[sample] = value / DataReader.ReadFloat(3200);
						position += DataReader.ReadInt(3204);
						value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3208));
						reading.Timestamps[sample] = value / DataReader.ReadFloat(3212);
						position += DataReader.ReadInt(3216);
						value = BitReader.ReadSigned(bits, position, DataReader.ReadInt(3220));
						reading.Weights[sample] = value / DataReader.ReadFloat(3224);
						position += DataReader.ReadInt(3228);
					}
					this.Port.WriteLog(StringTable.GetString(3582));
					this.Port.WriteLog(StringTable.GetString(3601) + reading.StartLevel.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3621) + reading.EndLevel.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3634) + reading.Scale.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3655) + reading.Bias.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3676) + reading.Minimum.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3695) + reading.Maximum.ToString(StringTable.GetString(3614)));
					this.Port.WriteLog(StringTable.GetString(3714) + reading.Step.ToString(StringTable.GetString(3614)));
					int index = DataReader.ReadInt(3240);
					this.Port.WriteLog(StringTable.GetString(3729));
					for (int row = DataReader.ReadInt(3244); row < DataReader.ReadInt(3300); row += DataReader.ReadInt(3296))
					{
						string[] parts = new string[DataReader.ReadInt(3248)];
						parts[DataReader.ReadInt(3252)] = reading.Samples[index].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3256)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3260)] = reading.Samples[index + DataReader.ReadInt(3264)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3268)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3272)] = reading.Samples[index + DataReader.ReadInt(3276)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3280)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3284)] = reading.Samples[index + DataReader.ReadInt(3288)].ToString(StringTable.GetString(3614));
						this.Port.WriteLog(string.Concat(parts));
						index += DataReader.ReadInt(3292);
					}
					index = DataReader.ReadInt(3304);
					this.Port.WriteLog(StringTable.GetString(3761));
					for (int row = DataReader.ReadInt(3308); row < DataReader.ReadInt(3364); row += DataReader.ReadInt(3360))
					{
						string[] parts = new string[DataReader.ReadInt(3312)];
						parts[DataReader.ReadInt(3316)] = reading.Timestamps[index].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3320)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3324)] = reading.Timestamps[index + DataReader.ReadInt(3328)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3332)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3336)] = reading.Timestamps[index + DataReader.ReadInt(3340)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3344)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3348)] = reading.Timestamps[index + DataReader.ReadInt(3352)].ToString(StringTable.GetString(3614));
						this.Port.WriteLog(string.Concat(parts));
						index += DataReader.ReadInt(3356);
					}
					index = DataReader.ReadInt(3368);
					this.Port.WriteLog(StringTable.GetString(3788));
					for (int row = DataReader.ReadInt(3372); row < DataReader.ReadInt(3428); row += DataReader.ReadInt(3424))
					{
						string[] parts = new string[DataReader.ReadInt(3376)];
						parts[DataReader.ReadInt(3380)] = reading.Weights[index].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3384)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3388)] = reading.Weights[index + DataReader.ReadInt(3392)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3396)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3400)] = reading.Weights[index + DataReader.ReadInt(3404)].ToString(StringTable.GetString(3614));
						parts[DataReader.ReadInt(3408)] = StringTable.GetString(3756);
						parts[DataReader.ReadInt(3412)] = reading.Weights[index + DataReader.ReadInt(3416)].ToString(StringTable.GetString(3614));
						this.Port.WriteLog(string.Concat(parts));
						index += DataReader.ReadInt(3420);
					}
					result = (DataReader.ReadInt(3432) != 0);
				}
			}
			return result;
		}

		protected bool TryParseFrame(byte[] buffer, out ProjectInfo info, bool skipHeader)
		{
			bool result = DataReader.ReadInt(3436) != 0;
			info = default(ProjectInfo);
			info.Read();
			int position;
			bool valid;
			if (skipHeader)
			{
				position = DataReader.ReadInt(3440);
				valid = ((byte)DataReader.ReadInt(3444) != 0);
			}
			else
			{
				valid = ((byte)((buffer.Length <= DataReader.ReadInt(3448)) ? DataReader.ReadInt(3460) : ((buffer[DataReader.ReadInt(3452)] == DataReader.ReadInt(3456)) ? 1 : 0)) != 0);
				position = DataReader.ReadInt(3464);
			}
			if (valid)
			{
				BitArray bits = BitReader.ToBitArray(buffer, DataReader.ReadInt(3468), buffer.Length);
				BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3472));
				position += DataReader.ReadInt(3476);
				int projectionType = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3480));
				position += DataReader.ReadInt(3484);
				if (projectionType == DataReader.ReadInt(3488))
				{
					info.Title = StringTable.GetString(3811);
				}
				else
				{
					info.Title = "";
				}
				long value = BitReader.ReadLong(bits, position, DataReader.ReadInt(3492));
				info.OriginX = (double)value * DataReader.ReadDouble(3496) * DataReader.ReadDouble(3504) / DataReader.ReadDouble(3512);
				position += DataReader.ReadInt(3520);
				value = BitReader.ReadLong(bits, position, DataReader.ReadInt(3524));
				info.OriginY = (double)value * DataReader.ReadDouble(3528) * DataReader.ReadDouble(3536) / DataReader.ReadDouble(3544);
				position += DataReader.ReadInt(3552);
				int padding = BitReader.ReadUnsigned(bits, position, DataReader.ReadInt(3556));
				info.Padding = ((double)padding * DataReader.ReadDouble(3560) + DataReader.ReadDouble(3568)) / DataReader.ReadDouble(3576);
				position += DataReader.ReadInt(3584);
				value = BitReader.ReadLong(bits, position, DataReader.ReadInt(3588));
				info.ExtentX = (double)value / DataReader.ReadDouble(3592);
				position += DataReader.ReadInt(3600);
				value = BitReader.ReadLong(bits, position, DataReader.ReadInt(3604));
				info.ExtentY = (double)value / DataReader.ReadDouble(3608);
				position += DataReader.ReadInt(3616);
				this.Port.WriteLog(StringTable.GetString(3816));
				this.Port.WriteLog(StringTable.GetString(3833) + info.Title);
				this.Port.WriteLog(StringTable.GetString(3858) + (info.OriginX * DataReader.ReadDouble(3620) / DataReader.ReadDouble(3628)).ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3881) + (info.OriginY * DataReader.ReadDouble(3636) / DataReader.ReadDouble(3644)).ToString(StringTable.GetString(3454)));
				this.Port.WriteLog(StringTable.GetString(3906) + info.ExtentX.ToString(StringTable.GetString(2002)));
				this.Port.WriteLog(StringTable.GetString(3925) + info.ExtentY.ToString(StringTable.GetString(2002)));
				this.Port.WriteLog(StringTable.GetString(3944) + info.Padding.ToString(StringTable.GetString(3454)));
				result = (DataReader.ReadInt(3652) != 0);
			}
			return result;
		}

		private static readonly int[] SoundFileIds = new int[]
		{
			3963, 3963, 4010, 4045, 3318, 4058, 4091, 4108, 4131, 4158,
			4185, 4045, 4204, 4261, 4298, 4329, 4386, 4459, 4498, 4525,
			4570, 4631, 4666, 4703, 4742, 4785, 4878, 4941, 4988, 5039,
			5112, 5185, 5250, 5309, 5364, 5427, 5494, 5563, 5624, 5681,
			5750, 5807, 5866, 5931, 5996, 6059, 6128, 6161, 6214, 6263,
			6312, 6389, 6438, 6483, 6532, 6581, 6636, 6675, 6736, 6795,
			6840, 6893, 6946, 7001, 7052, 7095, 7142, 7193, 7256, 7309,
			7362, 7423, 7458, 7499, 7542, 7615, 7648, 7681, 7732, 7779,
			7824, 7869, 7942, 8003, 8064, 8153, 8214, 8293, 8326, 8363,
			8396, 8431, 8472, 8505, 8520, 8557, 8578, 8619, 8658, 8671,
			8722, 8737, 8760, 8787, 8806, 8859, 8876, 8909, 8936, 8955,
			8974, 9001, 9052, 9115, 9166, 9189, 9234, 9253, 3270, 9272,
			9293, 9312
		};

		internal static void InitSoundFiles()
		{
			if (SerialDeviceBase.SoundFiles == null)
			{
				SerialDeviceBase.SoundFiles = new string[DataReader.ReadInt(3656)];
				for (int n = 0; n < SerialDeviceBase.SoundFileIds.Length; n++)
				{
					SerialDeviceBase.SoundFiles[DataReader.ReadInt(3660 + 4 * n)] = StringTable.GetString(SerialDeviceBase.SoundFileIds[n]);
				}
			}
		}

		protected bool StartRecording(string fileName)
		{
			if (this.Recorder == null)
			{
				this.Recorder = new DataRecorder();
				this.Recorder.DataWritten += new DataReceived(this.OnRecordData);
				this.Recorder.NameRequested += new NameProvider(this.GetRecordName);
				this.Recorder.Finished += new VoidHandler(this.OnRecordEnd);
			}
			this.Recorder.Configure(this.Config.History.Extra.Directory, this.Config.History.Extra.Version, this.Config.History.Extra.Interval, this.Config.History.Extra.Format);
			return this.Recorder.Start(this.Config.History.Name, fileName, DataReader.ReadInt(4148) != 0, DataReader.ReadInt(4152));
		}

		protected void StopRecording()
		{
			if (this.Recorder != null)
			{
				this.Recorder.Flush();
				this.Recorder.Dispose();
				this.Recorder = null;
			}
		}

		protected void FlushRecording()
		{
			if (this.Recorder != null)
			{
				this.Recorder.Flush();
			}
		}

		protected bool IsRecording()
		{
			if (this.Recorder != null)
			{
				return this.Recorder.IsRecording;
			}
			return DataReader.ReadInt(4156) != 0;
		}

		protected void AppendRecords(List<ContactDetails> records)
		{
			if (this.Recorder == null)
			{
				this.Recorder = new DataRecorder();
				this.Recorder.DataWritten += new DataReceived(this.OnRecordData);
				this.Recorder.NameRequested += new NameProvider(this.GetRecordName);
				this.Recorder.Finished += new VoidHandler(this.OnRecordEnd);
			}
			this.Recorder.Configure(this.Config.History.Extra.Directory, this.Config.History.Extra.Version, this.Config.History.Extra.Interval, this.Config.History.Extra.Format);
			this.Recorder.WriteRecords(records);
		}

		protected virtual void OnRecordData(byte[] data)
		{
		}

		protected virtual string GetRecordName()
		{
			return "";
		}

		protected virtual void OnRecordEnd()
		{
		}

		public virtual float GetScale()
		{
			return DataReader.ReadFloat(4160);
		}

		protected void RaiseError(string text)
		{
			if (this.ErrorRaised != null)
			{
				this.ErrorRaised(text);
			}
		}
	}
}
